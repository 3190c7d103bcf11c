/*
 * Converts settings between JSON snapshot files and the XML-side Settings entity, using
 * SettingConverter for the mapping and SettingJsonManager for file access. Every read goes through
 * ReadJson, which clears LastReadLineNumber first and sets it from a Json.NET parse exception
 * before rethrowing. So HasLastReadError describes only the most recent read, whichever public
 * method made it. ReadFromJson trims outdoor settings and normalizes the temperature unit before
 * converting, and turns any failure into a logged error and a null result. Writing converts to
 * JSON and saves through WriteJson.
 */
using System;
using Newtonsoft.Json;
using System.Linq;
using Midarel.Common;
using Midarel.Converter;
using Midarel.Entity;
using Midarel.Json;
using Midarel.Json.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    public class SettingConvertManager
    {
        /// <summary>
        /// 最後に外気処理データの読み込みを行った際の、ファイル上の行番号を返します。
        /// </summary>
        public int? LastReadLineNumber { get; private set; }

        /// <summary>
        /// 最後に外気処理データの読み込みを行った際に、エラーが発生していたかどうかを判断します。
        /// </summary>
        public bool HasLastReadError => LastReadLineNumber.HasValue;

        /// <summary>
        /// 指定したパスの設定を取得します。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public Midarel.Entity.Settings ReadFromJson(string path)
        {
            try
            {
                Json.Entity.Settings jsonSettings = ReadJson(path);

                //PAEは外気処理装置を最大4つまで作成可能だが、送信データは最初の1つしか送られない
                //保存時に1つ目以外削除しているが、誤って2つ目以降を削除しないで保存した場合、画面に表示されるデータが疑似的に同じになるので不具合報告をしてくる場合がある
                //外気処理装置は1つのみ作成できるよう修正しているが、古いデータはそれほど編集しなくても不都合は起きないので、編集時に修正している
                var extraFreshSettings = jsonSettings.OutdoorSettings.Where(x => x.ParentID == 0 && x.UnitType == Json.UnitTypes.Fresh).Skip(1);
                // For example, top-level fresh units A, B and C plus a top-level unit D of another
                // type give extra = B, C, and the array keeps A, D in their original order.
                var outdoorSettings = jsonSettings.OutdoorSettings.Where(x => x.ParentID == 0).Except(extraFreshSettings).ToArray();
                // Only top-level entries (ParentID 0) are read, so the modules that the output adds after a
                // combined unit are dropped; of the top-level fresh-air units only the first (the one sent) stays.
                jsonSettings.OutdoorSettings.Clear();
                // outdoorSettings was materialized by ToArray before Clear, so clearing the list
                // does not empty the query that feeds AddRange.
                jsonSettings.OutdoorSettings.AddRange(outdoorSettings);

                if (jsonSettings.IsSpecialTemperatureUnit())
                {
                    // Only when IsSpecialTemperatureUnit holds: Both becomes Fahrenheit and every
                    // other value becomes Celsius.
                    jsonSettings.SystemSetting.TemperatureUnit = jsonSettings.SystemSetting.TemperatureUnit == Json.TemperatureUnits.Both ? Json.TemperatureUnits.Fahrenheit : Json.TemperatureUnits.Celsius;
                }

                return new SettingConverter().ConvertToXML(jsonSettings);
            }
            catch (Exception ex)
            {
                // A failure anywhere in reading, trimming or converting is logged and gives null;
                // if it was a JSON parse error, LastReadLineNumber still holds the line that
                // ReadJson recorded.
                ex.Write(true);
                return null;
            }
        }

        /// <summary>
        /// 指定したパスにスナップショットファイルを保存します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="settings"></param>
        public void WriteToJson(string path, Midarel.Entity.Settings settings)
        {
            var jsonSettings = new SettingConverter().ConvertToJson(settings);
            // The caller's Settings is converted into a new JSON object, which WriteJson then
            // optimizes and saves.
            WriteJson(path, jsonSettings);
        }

        /// <summary>
        /// 指定パスに保存されたファイルが出力用検証済みかどうかを確認します。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool GetValidatedOutput(string path)
        {
            try
            {
                // Any failure gives false instead of throwing, but ReadJson still updates
                // LastReadLineNumber as a side effect.
                return ReadJson(path).OptionSetting.ValidatedOutput;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 指定パスに保存されたファイルの建物名を取得します。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public string GetBuildingName(string path)
        {
            try
            {
                // An unreadable file gives an empty string instead of an exception.
                return ReadJson(path).SystemSetting.BuildingName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 指定したパスのスナップショットファイルを取得します。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private Json.Entity.Settings ReadJson(string path)
        {
            try
            {
                // The value is reset before reading, so a successful read clears an error left by
                // an earlier one.
                LastReadLineNumber = null;
                return new SettingJsonManager().Read(path);
            }
            catch (Exception e)
            {
                // Both Json.NET exception types carry the line number. Other failures, such as a
                // missing file, leave it null, so HasLastReadError stays false for them.
                if (e is JsonSerializationException ex)
                {
                    LastReadLineNumber = ex.LineNumber;
                }

                if (e is JsonReaderException readerEx)
                {
                    LastReadLineNumber = readerEx.LineNumber;
                }

                // The bare throw keeps the original stack trace for the callers' catch blocks.
                throw;
            }
        }

        /// <summary>
        /// スナップショットファイルを指定パスに保存します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="settings"></param>
        private void WriteJson(string path, Json.Entity.Settings settings)
        {
            // 保存用にオプション設定を最適化する
            settings.OptimizeSettingCommonWrite();

            // Optimization runs before the write, so the saved file holds the optimized option
            // settings.
            new SettingJsonManager().Write(settings, path);
        }
    }
}
