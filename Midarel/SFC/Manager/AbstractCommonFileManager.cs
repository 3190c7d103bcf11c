/*
 * Holds the settings, equipment data, template collection and text encoding shared by the file
 * managers, and supplies helpers that turn raw setting values into the text written to files. A
 * value read from settings or a property usually goes through ManufactureParameter, which applies
 * a template-named operation, then through GlobalizeParameter, which re-renders numbers and dates
 * in the invariant culture, and is then placed into a template string with string.Format.
 * AbstractFileManager adds writers that fill a version file from OutputVersion properties and
 * write fixed text chosen by a system setting. It also decides from CheckAllowOutput entries
 * whether a template is output, and caches a list of multi indoor units. Writers open files with
 * the current Encoding, so SetEncoding must run before them to use a template's encoding.
 */
using VALRIVIA.Framework.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// ファイル管理クラスの抽象クラスです。
    /// </summary>
    public abstract class AbstractCommonFileManager
    {
        #region 共通プロパティ

        /// <summary>
        /// 設定情報を取得または設定します。
        /// </summary>
        protected Settings Settings { get; set; }

        /// <summary>
        /// 機器情報エンティティを取得または設定します。
        /// </summary>
        protected EquipmentEntity EquipmentEntity { get; set; }

        /// <summary>
        /// テンプレートコレクションを取得または設定します。
        /// </summary>
        protected TemplateCollection TemplateCollection { get; set; }

        /// <summary>
        /// シークレットモードかどうかを取得または設定します。
        /// </summary>
        public bool IsSecretMode { get; set; }

        /// <summary>
        /// 文字コード設定を取得または設定します。
        /// </summary>
        protected Encoding Encoding { get; set; } = Encoding.GetEncoding("utf-8");
        #endregion

        #region オブジェクト初期化

        /// <summary>
        /// AbstractCommonFileManagerオブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="equipmentEntity"></param>
        /// <param name="templateCollection"></param>
        public AbstractCommonFileManager(Settings settings, EquipmentEntity equipmentEntity, TemplateCollection templateCollection)
        {
            // The references are stored without checks; OutputDefVersionFile and
            // OutputFixedFileWithCheckSetting test Settings for null themselves.
            Settings = settings;
            EquipmentEntity = equipmentEntity;
            TemplateCollection = templateCollection;
        }
        #endregion

        #region 汎用メソッド

        #region 文字コード設定

        /// <summary>
        /// テンプレートの文字コード設定に基づいて文字コードを設定します。
        /// </summary>
        /// <param name="template"></param>
        protected void SetEncoding(TemplateEntity template)
        {
            // Replaces the encoding for every later write from this instance, so it has to be
            // called before the StreamWriter is opened; until then the UTF-8 default applies.
            Encoding = template.GetEncoding();
        }
        #endregion

        #region ファイルへの出力値加工

        /// <summary>
        /// Rewrites value in place according to an operation name taken from the template; the name
        /// is matched case-insensitively, and an unknown name leaves value unchanged. subValue
        /// holds the operation's arguments, usually comma-separated entries.
        /// </summary>
        protected void ManufactureParameter(string key, ref string value, List<string> subValue)
        {
            switch (key.ToLowerInvariant())
            {
                // For "select", each entry is split on commas; the first entry for which
                // HasKeyword reports a match with value supplies its second field as the new
                // value. For example, entries "0,Off" and "1,On" turn "1" into "On". An empty
                // value, or no match, leaves value as it was.
                case "select":
                    if (!string.IsNullOrEmpty(value))
                    {
                        foreach (string v in subValue)
                        {
                            string[] sub = v.Split(',');
                            if (sub.HasKeyword(value))
                            {
                                value = sub[1];
                                break;
                            }
                        }
                    }
                    break;
                // "selectelse" works like "select", but when nothing matches, the value becomes
                // the second field of an "else" entry, so unmatched input is always replaced.
                case "selectelse":
                    string elseValue = string.Empty;
                    bool found = false;
                    foreach (string v in subValue)
                    {
                        string[] sub = v.Split(',');
                        // Only the first "else" entry is kept, and only if it is met before the
                        // loop stops at a match; a match makes the stored fallback irrelevant.
                        if (string.IsNullOrEmpty(elseValue) && sub.HasKeyword("else"))
                        {
                            elseValue = sub[1];
                        }

                        if (sub.HasKeyword(value))
                        {
                            value = sub[1];
                            found = true;
                            break;
                        }
                    }
                    // With no match and no "else" entry, value becomes an empty string.
                    if (!found) value = elseValue;
                    break;
                // The arithmetic operations parse both operands and format the result with the
                // current culture; for example, value "10" with subValue[0] "2.5" gives "12.5" for
                // "add" and "25" for "mul".
                case "add":
                    value = Convert.ToString(double.Parse(value) + double.Parse(subValue[0]));
                    break;
                case "sub":
                    value = Convert.ToString(double.Parse(value) - double.Parse(subValue[0]));
                    break;
                case "mul":
                    value = Convert.ToString(double.Parse(value) * double.Parse(subValue[0]));
                    break;
                case "div":
                    value = Convert.ToString(double.Parse(value) / double.Parse(subValue[0]));
                    break;
                case "format":
                    // subValue[0] is a date/time pattern when value parses as a date and a
                    // composite format string otherwise; for example, "[{0}]" applied to "abc"
                    // gives "[abc]".
                    if (DateTime.TryParse(value, out _))
                    {
                        value = DateTime.Parse(value).ToString(subValue[0]);
                    }
                    else
                    {
                        value = string.Format(subValue[0], value);
                    }
                    break;
                case "length":
                    // Truncates to the length given in subValue[0]; for example, "ABCDEFG" with
                    // "3" becomes "ABC", while shorter values are left as they are.
                    if (value.Length > int.Parse(subValue[0]))
                    {
                        value = value.Substring(0, int.Parse(subValue[0]));
                    }
                    break;
                case "nullable":
                    // Substitutes subValue[1] only when value equals subValue[0] exactly (ordinal
                    // comparison); for example, entries "" and "-" turn an empty value into "-".
                    if (string.Equals(value, subValue[0])) { value = subValue[1]; }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// パラメータを テンプレートのタイプ型 に合わせて 正規化 する
        /// </summary>
        /// <param name="type"> テンプレートの型 </param>
        /// <param name="value"> 正規化するパラメータ </param>
        protected void GlobalizeParameter(string type, ref string value)
        {
            // An empty format selects the plain invariant rendering in the overload below.
            GlobalizeParameter(type, ref value, string.Empty);
        }

        /// <summary>
        /// Normalizes the text of a number or date: it parses with the current culture and writes
        /// back with CultureInfo.InvariantCulture, using format when it is not empty. For example,
        /// under a culture whose decimal separator is a comma, "1,5" of type "double" becomes
        /// "1.5". Text that does not parse, and types other than single, double and datetime, are
        /// left unchanged.
        /// </summary>
        protected void GlobalizeParameter(string type, ref string value, string format)
        {
            switch (type.ToLowerInvariant())
            {
                // Parsing as float can drop precision that "double" would keep, so the template
                // type decides how many significant digits survive.
                case "single":
                    if (float.TryParse(value, out _))
                    {
                        var v = float.Parse(value);
                        if (string.IsNullOrEmpty(format))
                        {
                            value = v.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            value = v.ToString(format, CultureInfo.InvariantCulture);
                        }
                    }
                    break;
                case "double":
                    if (double.TryParse(value, out _))
                    {
                        var v = double.Parse(value);
                        if (string.IsNullOrEmpty(format))
                        {
                            value = v.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            value = v.ToString(format, CultureInfo.InvariantCulture);
                        }
                    }
                    break;
                case "datetime":
                    // Without a format, the invariant culture's general date pattern is used, so
                    // the result does not depend on the machine's regional settings.
                    if (DateTime.TryParse(value, out _))
                    {
                        var v = DateTime.Parse(value);
                        if (string.IsNullOrEmpty(format))
                        {
                            value = v.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            value = v.ToString(format, CultureInfo.InvariantCulture);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Converts parameter to the CLR type named by a template type keyword (BOOLEAN, INTEGER,
        /// LONG, DOUBLE, DATETIME, STRING); a type matching none of these yields null.
        /// </summary>
        protected object ConvertValue(object parameter, string type)
        {
            object value = null;
            if (type.IsKeyword("BOOLEAN"))
            {
                value = Convert.ToBoolean(parameter);
            }
            else if (type.IsKeyword("INTEGER"))
            {
                value = Convert.ToInt32(parameter);
            }
            else if (type.IsKeyword("LONG"))
            {
                value = Convert.ToInt64(parameter);
            }
            else if (type.IsKeyword("DOUBLE"))
            {
                value = Convert.ToDouble(parameter);
            }
            else if (type.IsKeyword("DATETIME"))
            {
                value = Convert.ToDateTime(parameter);
            }
            else if (type.IsKeyword("STRING"))
            {
                value = parameter.ToString();
            }
            return value;
        }

        /// <summary>
        /// Picks a template value for an indoor unit from entries shaped like
        /// "Kind_Model[_Name],Result". Kind is compared with "*" or "Multi"/"Custom"/"Other", Model
        /// with "M*" or "M" followed by the integer model type, and the optional Name with the
        /// unit's model name. For example, with model type 3 on a multi unit, "Multi_M3,42" returns
        /// "42". The first entry that matches in all three parts wins.
        /// </summary>
        protected string GetSelectValueFromIndoor(IndoorSetting indoor, IEnumerable<string> subValue)
        {
            string modelType = string.Format("M{0}", Convert.ToInt32(indoor.ModelType));
            string multi = indoor.IsMulti ? "Multi" : indoor.IsCustom ? "Custom" : "Other";

            foreach (var v in subValue)
            {
                string[] x = v.Split(',');
                // Each entry needs a key and a result separated by a comma, and the key needs at
                // least the kind and model parts; an entry with fewer parts throws instead of
                // being skipped.
                if (x.Length < 2) throw new ArgumentException("テンプレートのSubVale値が不正です。(Parameter)");
                string[] ks = x[0].Split('_');
                if (ks.Length < 2) throw new ArgumentException("テンプレートのSubVale値が不正です。(Keys)");

                // When the key has no third part, the model-name condition is treated as met.
                bool t = ks.HasKeyword("*") || ks.HasKeyword(multi);
                bool m = ks.HasKeyword("M*", 1) || ks.HasKeyword(modelType, 1);
                bool n = ks.Length <= 2 || indoor.ModelName.HasKeyIndexOf(ks[2]);

                if (t && m && n) return x[1];
            }

            // When no entry matches, the method throws rather than returning a default.
            throw new ArgumentException("テンプレートに該当する値がありません。");
        }

        protected string GetPropertyValue(string propertyName, object targetObj)
        {
            // Convert.ToString turns a null property value into an empty string, and the ?? adds a
            // further fallback, so callers never receive null.
            return Convert.ToString(VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(propertyName, targetObj)) ?? string.Empty;
        }

        protected void SetSelectValueParameter(ref string result, List<string> subValue, string keyValue, string defaultValue)
        {
            // Uses the second field of the first comma-split entry that matches keyValue;
            // defaultValue is passed as the fallback for the case where FirstOrDefault finds no
            // entry.
            result = subValue.Select(v => v.Split(','))
                            .FirstOrDefault(x => x.HasKeyword(keyValue))
                            .GetOrDefault(x => x[1], defaultValue);
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// ファイル管理クラスの抽象クラスです。
    /// </summary>
    public abstract class AbstractFileManager : AbstractCommonFileManager
    {
        /// <summary>
        /// 屋内機設定情報リストを取得または設定します。
        /// </summary>
        private List<IndoorSetting> _simpleSettingIndoors;

        #region オブジェクト初期化

        /// <summary>
        /// AbstractFileManagerオブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="equipmentEntity"></param>
        /// <param name="templateCollection"></param>
        public AbstractFileManager(Settings settings, EquipmentEntity equipmentEntity, TemplateCollection templateCollection)
            : base(settings, equipmentEntity, templateCollection)
        {
        }
        #endregion

        #region 出力管理

        /// <summary>
        /// 指定フォルダにファイルを出力します。
        /// </summary>
        /// <param name="folder"></param>
        public abstract void OutputFiles(string folder);
        #endregion

        #region オーバーライド基礎クラス

        /// <summary>
        /// 出力バージョンエンティティを取得または設定します。
        /// </summary>
        public Entity.OutputVersionEntity OutputVersion { get; set; } = new Entity.OutputVersionEntity();

        /// <summary>
        /// デフォルトファイル情報の出力を行います。
        /// </summary>
        protected void OutputDefVersionFile(string filePath, TemplateEntity template)
        {
            // Writes the HEADER_I1 and FORMAT_I1 areas, then fills each placeholder of the
            // HEADER_2 area from the BODY_2 template with the same index, and ends with the
            // FOOTER_2 area. The file is overwritten, not appended to.
            using (var sw = new System.IO.StreamWriter(filePath, false, Encoding))
            {
                sw.Write(template.GetTemplateValue(FormatAreas.HEADER_I1));
                sw.Write(template.GetTemplateValue(FormatAreas.FORMAT_I1));
                // With no settings, the file ends after the two opening areas and gets neither the
                // body nor the footer.
                if (Settings == null) { return; }
                // Splitting on '{' gives one more element than there are placeholders; for
                // example, "A{0}B{1}" yields three elements, so indices 0 to 2 are tried. An
                // element with no BODY_2 template keeps its split text as its argument.
                string[] format = template.GetTemplateValue(FormatAreas.HEADER_2).Split('{');
                for (int j = 0; j <= format.Length - 1; j++)
                {
                    var d = template.GetTemplate(FormatAreas.BODY_2, j.ToString());
                    if (d != null)
                    {
                        string value = d.Value;
                        string[] values = null;

                        // A comma at position 0 is not treated as a separator, so such a value is
                        // used whole.
                        if (value.IndexOf(",") > 0)
                        {
                            values = value.Split(',');
                            value = values[0];
                        }

                        //パラメータが空の場合は次へ
                        if (string.IsNullOrEmpty(value))
                        {
                            format[j] = string.Empty;
                        }
                        else if (value.IsKeyStart("const"))
                        {
                            // Removes the five-character "const" prefix, so "constABC" is written
                            // as "ABC".
                            format[j] = value.Substring(5);
                        }
                        else
                        {
                            // Otherwise the text names a property of OutputVersion, whose current
                            // value fills the placeholder.
                            format[j] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(value, OutputVersion).ToString();
                        }

                        //所定の形式にチェック
                        if (values != null && values.Length > 1)
                        {
                            // The text after the first comma names the ManufactureParameter
                            // operation; "format" also hands SubValue[0] to GlobalizeParameter as
                            // its pattern, so the pattern is applied in the invariant culture.
                            ManufactureParameter(values[1], ref format[j], d.SubValue);
                            if (values.HasKeyword("format", 1))
                            {
                                GlobalizeParameter(d.Type, ref format[j], d.SubValue[0]);
                            }
                            else
                            {
                                GlobalizeParameter(d.Type, ref format[j]);
                            }
                        }
                        else
                        {
                            //全ての値を所定の形式に変換
                            GlobalizeParameter(d.Type, ref format[j]);
                        }
                    }
                }
                // The filled array is passed as the format arguments. A literal backslash followed
                // by "t" in the template is then replaced with a line break, so templates encode
                // line breaks that way.
                var x = string.Format(template.GetTemplateValue(FormatAreas.HEADER_2), format);
                sw.Write(x.Replace("\\t", System.Environment.NewLine));
                sw.Write(template.GetTemplateValue(FormatAreas.FOOTER_2));
            }
        }

        /// <summary>
        /// 固定長実機ファイル情報の出力を行います。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="template"></param>
        protected void OutputFixedFileWithCheckSetting(string filePath, TemplateEntity template)
        {
            // Nothing is written, and no file is created, when there are no settings.
            if (Settings == null) { return; }
            var header = template.GetTemplateValue(FormatAreas.FORMAT_I1).Split(',');
            var temngsp = string.Empty;
            // When FORMAT_I1 contains "SYSTEM", its second field names a SystemSetting property
            // whose value selects the HEADER_2 template; otherwise the empty key is looked up.
            if (header.HasKeyword("SYSTEM")) { temngsp = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(header[1], Settings.SystemSetting).ToString(); }

            var d = template.GetTemplate(FormatAreas.HEADER_2, temngsp);
            // Without a matching HEADER_2 template, no file is created; otherwise its text is
            // written as it is.
            if (d == null) { return; }
            using (var sw = new System.IO.StreamWriter(filePath, false, Encoding))
            {
                sw.Write(d.Value);
            }
        }

        /// <summary>
        /// テンプレートの出力可否に基づいて出力を行うかどうかを判定します。
        /// </summary>
        /// <param name="format"></param>
        /// <param name="keyCanOutput"></param>
        /// <returns></returns>
        protected bool CanOutput(FormatEntity format, string keyCanOutput = "CheckAllowOutput")
        {
            // Output is allowed by default when there is no format, no SubValue, or no entry
            // starting with keyCanOutput.
            if (format == null || format.SubValue.IsEmpty()) { return true; }

            var values = format.SubValue.Where(x => x.IsKeyStart(keyCanOutput));
            if (values.IsEmpty()) { return true; }

            // Each rule has the form "key,Type,Property,Expected", and missing fields become empty
            // strings. A rule forbids output when Expected matches the current value; only type
            // "System" reads a SystemSetting property, and any other type compares Expected with
            // an empty string. For example, "CheckAllowOutput,System,UseX,True" blocks output
            // while UseX is true. One matching rule is enough to return false.
            return !values.Select(x =>
                  {
                      var ts = x.Split(',');
                      return (TypeName: ts.GetIndexItem(1, string.Empty), PropertyName: ts.GetIndexItem(2, string.Empty), Expected: ts.GetIndexItem(3, string.Empty));
                  }).Any(x => x.Expected.IsKeyword((x.TypeName.IsKeyword("System") ? VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(x.PropertyName, Settings.SystemSetting) : null)?.ToString() ?? string.Empty));
        }

        /// <summary>
        /// シンプル設定表示時に使う屋内機設定情報のリストを作成します。
        /// </summary>
        /// <returns></returns>
        protected List<IndoorSetting> GetIndoorListForSimpleSetting()
        {
            // The list is built once; later calls return the cached list even if Settings has
            // changed since.
            if (_simpleSettingIndoors != null) return _simpleSettingIndoors;

            _simpleSettingIndoors = new List<IndoorSetting>();
            int index = 0;
            foreach (var indoor in Settings.ZoneSetting.GetIndoorList())
            {
                // Only multi units are kept, and a unit is skipped when one already in the list
                // reports the same line address, so each line address appears at most once.
                if (indoor.IsMulti && !_simpleSettingIndoors.Any(x => x.IsSameLineAddress(indoor)))
                {
                    index++;
                    // Assigns 1, 2, 3 and so on to OutdoorUnitNo of the kept instances in list
                    // order, changing the IndoorSetting objects themselves.
                    indoor.OutdoorUnitNo = index;
                    _simpleSettingIndoors.Add(indoor);
                }
            }

            return _simpleSettingIndoors;
        }
        #endregion
    }
}
