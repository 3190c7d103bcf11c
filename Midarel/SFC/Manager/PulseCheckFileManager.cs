/*
 * Writes pulse check data to two text files, using templates looked up through Templates. The
 * result file is rewritten in full on each WritePulseResult call. WritePulseHistory opens the
 * history file on first use and appends one body block per call. The history file sits beside the
 * result file and is named from the start time. _isContinue decides whether history is appended to
 * an existing file and whether its header is skipped. Close releases the history writer and clears
 * IsHistoryRunning, and the finalizer closes any writer still held.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using VALRIVIA.Framework.Util;
using Midarel.Entity;
using Midarel.Manager;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    public class PulseCheckFileManager : AbstractTemplateManager
    {
        /// <summary>
        /// 結果ファイルパス
        /// </summary>
        private string _resultFilePath = string.Empty;

        /// <summary>
        /// 履歴ファイルパス
        /// </summary>
        private string _historyFilePath = string.Empty;

        /// <summary>
        /// 開始方法
        /// </summary>
        private bool _isContinue;

        /// <summary>
        /// 履歴ファイル 書込Stream
        /// </summary>
        private StreamWriter _historyFileWriter;

        /// <summary>
        /// 履歴ファイル テンプレート
        /// </summary>
        private TemplateEntity _historyFileTemprate;

        /// <summary>
        /// 履歴が起動中か
        /// </summary>
        public bool IsHistoryRunning { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="resultFilePath">結果ファイル初期値</param>
        /// <param name="isContinue">継続開始方法</param>
        /// <param name="startTime">開始時間</param>
        public PulseCheckFileManager(string resultFilePath, bool isContinue, DateTime startTime)
        {
            _resultFilePath = resultFilePath;
            _isContinue = isContinue;

            //履歴ファイルパス作成
            var directoryPath = Path.GetDirectoryName(resultFilePath);
            // The name is twelve digits of start year, month, day, hour and minute plus the result
            // file's extension, so "out.csv" yields such a name ending ".csv" in the same folder;
            // runs started in the same minute share one history file.
            _historyFilePath = Path.Combine(directoryPath, string.Format("{0:yyyyMMddHHmm}{1}", startTime, Path.GetExtension(resultFilePath)));
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~PulseCheckFileManager()
        {
            // Close does not clear the writer field, so a writer already closed there can be
            // closed again here; an ObjectDisposedException from that is ignored.
            try
            {
                if (_historyFileWriter != null)
                {
                    _historyFileWriter.Close();
                    _historyFileWriter.Dispose();
                }
            }
            catch (ObjectDisposedException)
            {
                //何もしない
            }
        }

        /// <summary>
        /// パルスデータ履歴
        /// </summary>
        /// <param name="collection">パルスエンティティ</param>
        public void WritePulseHistory(List<Entity.PulseCheckEntity> collection)
        {
            //履歴開通されていなければ開く
            //新規作成ならヘッダーも出力
            if (!IsHistoryRunning)
            {
                // The file opens lazily here; when not continuing, the header is written once per
                // opening, before the first body block, while a continued run appends with no
                // header.
                OpenPulseHistory();

                if (!_isContinue)
                {
                    WritePulseHistoryHeader(collection);
                }
            }

            //必要になったタグを設定する
            //途中のインタフェース数 増減は対応しない
            var template = _historyFileTemprate.GetTemplateValue(FormatAreas.Body);
            // Splitting on '}' gives one piece more than the placeholder count, and each index
            // serves as the Row format key "0", "1", and so on. Skipped indices add nothing to
            // valueList, so the {n} positions match the formats only when Row keys run without
            // gaps from 0.
            var splitTemplate = template.Split('}');

            //追記していく値リスト
            var valueList = new List<object>();

            for (int symbolIndex = 0; symbolIndex <= splitTemplate.Length - 1; symbolIndex++)
            {
                //タグ数<=(行数-1)まで繰り返す
                FormatEntity format = _historyFileTemprate.Items.GetFormat(FormatAreas.Row, symbolIndex.ToString());

                if (format == null) continue;

                // Only the text before the first comma of the format value selects what is output.
                var value = format.Value.Split(',')[0];
                object outputValue = new object();

                //データ＆システム時刻
                if (value.Equals("DATETIME", StringComparison.OrdinalIgnoreCase))
                {
                    outputValue = DateTime.Now;
                }
                //パルス値
                else if (value.Equals("PULSE", StringComparison.OrdinalIgnoreCase))
                {
                    // PULSE joins every entity's PulsePresentValue, each preceded by a tab, so
                    // values 10 and 20 give "\t10\t20". Any keyword besides DATETIME and PULSE
                    // adds a plain object, which formats as its type name.
                    outputValue = string.Empty;
                    foreach (var p in collection)
                    {
                        outputValue = string.Format("{0}{1}{2}", outputValue, "\t", p.PulsePresentValue);
                    }
                }
                valueList.Add(outputValue);
            }

            // Invariant culture fixes how the time and numbers render on any machine locale; no
            // line break is added, so row separation must come from the Body template.
            _historyFileWriter.Write(string.Format(CultureInfo.InvariantCulture, template, valueList.ToArray()));
        }

        /// <summary>
        /// パルスデータCSV
        /// </summary>
        /// <param name="collection">パルスエンティティ</param>
        public void WritePulseResult(List<Entity.PulseCheckEntity> collection)
        {
            //エンコード/フォーマット取得
            var formatEntity = Templates.GetTemplate("PulseResultData");
            formatEntity.Items.Sort();

            // Append is false, so each call replaces the whole file: the header once, then one
            // body block per entity.
            using (StreamWriter sw = new StreamWriter(_resultFilePath, false, formatEntity.GetEncoding()))
            {
                sw.Write(formatEntity.GetTemplateValue(FormatAreas.Header));

                foreach (var p in collection)
                {
                    var template = formatEntity.GetTemplateValue(FormatAreas.Body);
                    var splitTemplate = template.Split('}');
                    for (int symbolIndex = 0; symbolIndex <= splitTemplate.Length - 1; symbolIndex++)
                    {
                        //タグ数<=(行数-1)まで繰り返す
                        FormatEntity format = formatEntity.Items.GetFormat(FormatAreas.Row, symbolIndex.ToString());
                        object outputValue;

                        if (format == null) continue;

                        // The text before the first comma names a property read by reflection from
                        // the entity; a null value is written as an empty string.
                        outputValue = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(format.Value.Split(',')[0], p);
                        if (outputValue == null)
                        {
                            outputValue = string.Empty;
                        }

                        // The first SubValue is used as a format string for the value, so
                        // "{0:000}" turns 7 into "007". This formatting uses the current culture,
                        // unlike the history body.
                        if (format.SubValue.Any())
                        {
                            //サブ値があるなら
                            splitTemplate[symbolIndex] = string.Format(format.SubValue[0], outputValue);
                        }
                        else
                        {
                            //書式文字はフォーマットファイル依存
                            splitTemplate[symbolIndex] = string.Format("{0}", outputValue);
                        }
                    }

                    // The string[] goes in as the params object[] argument, so {n} in the body
                    // picks the n-th piece; pieces with no matching format keep their raw template
                    // text.
                    sw.Write(string.Format(template, splitTemplate));
                }
            }
        }

        /// <summary>
        /// ファイルクローズ
        /// </summary>
        public void Close()
        {
            if (_historyFileWriter != null)
            {
                _historyFileWriter.Close();
                _historyFileWriter.Dispose();
            }

            // Clearing the flag makes the next WritePulseHistory reopen the file; when not
            // continuing, that reopen overwrites it and writes the header again.
            IsHistoryRunning = false;
        }

        /// <summary>
        /// パルス履歴を開く
        /// </summary>
        private void OpenPulseHistory()
        {
            _historyFileTemprate = Templates.GetTemplate("PulseHistoryData");
            _historyFileTemprate.Items.Sort();
            // _isContinue is the append flag: true adds to an existing history file, and false
            // replaces it.
            _historyFileWriter = new StreamWriter(_historyFilePath, _isContinue, _historyFileTemprate.GetEncoding());
            IsHistoryRunning = true;
        }

        /// <summary>
        /// パルス履歴ヘッダーを作る
        /// </summary>
        /// <param name="collection">パルスエンティティ</param>
        private void WritePulseHistoryHeader(List<Entity.PulseCheckEntity> collection)
        {
            var template = _historyFileTemprate.GetTemplateValue(FormatAreas.Header);
            var splitTemplate = template.Split('}');

            for (int symbolIndex = 0; symbolIndex <= splitTemplate.Length - 1; symbolIndex++)
            {
                //タグ数<=(行数-1)まで繰り返す
                FormatEntity format = _historyFileTemprate.Items.GetFormat(FormatAreas.Header, symbolIndex.ToString());

                if (format == null) continue;

                var value = format.Value.Split(',')[0];
                string outputValue = string.Empty;

                if (value.Equals("HEADERNO", StringComparison.OrdinalIgnoreCase))
                {
                    //通信No
                    //通信Ch
                    foreach (var p in collection)
                    {
                        // Each entity adds one tab-prefixed column, giving InterfaceNo and
                        // ChannelNo through the first SubValue, in the same order as the pulse
                        // columns of each body row.
                        outputValue = string.Format("{0}{1}{2}", outputValue, "\t", string.Format(format.SubValue[0], p.InterfaceNo, p.ChannelNo));
                    }
                }
                else if (value.Equals("HEADERPULSE", StringComparison.OrdinalIgnoreCase))
                {
                    //パルス値 0~2^x-1
                    foreach (var p in collection)
                    {
                        outputValue = string.Format("{0}{1}{2}", outputValue, "\t", string.Format(format.SubValue[0], p.ConstantPulse));
                    }
                }

                // Every index that has a format is replaced; keywords other than HEADERNO and
                // HEADERPULSE leave an empty string.
                splitTemplate[symbolIndex] = outputValue;
            }

            _historyFileWriter.Write(string.Format("{0}", string.Format(template, splitTemplate)));
        }
    }
}
