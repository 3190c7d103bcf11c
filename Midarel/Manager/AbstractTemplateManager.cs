/*
 * Base class for managers that turn text from external files into values according to template
 * definitions. A Load overload fills the protected Templates collection through a new
 * TemplateManager. Subclasses then use ConvertValue to parse a field into a typed value and
 * ManufactureValue to apply an edit such as arithmetic, formatting or selection, with a reverse
 * mode that undoes the arithmetic edits. Templates stays null until a Load call has run, and each
 * call replaces the previous collection.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using VALRIVIA.Framework.Util;
using Midarel.Entity;

namespace Midarel.Manager
{
    /// <summary>外部ファイルのテンプレート定義ファイルマネージャーの基底クラスです</summary>
    /// <history>変更日, 5/25/2012, 変更者, 変更の概要</history>
    public abstract class AbstractTemplateManager
    {
        #region Handling Values
        /// <summary>テンプレート定義ファイルの集合を格納するFields</summary>
        private TemplateCollection _templates;

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <remarks></remarks>
        protected AbstractTemplateManager()
        {
        }
        #endregion

        /// <summary>テンプレート定義ファイルの集合を格納するFieldsの公開プロパティ</summary>
        protected TemplateCollection Templates
        {
            // Null until one of the Load overloads has run.
            get
            {
                return _templates;
            }
        }

        /// <summary>テンプレート定義ファイルを読み込む</summary>
        /// <remarks></remarks>
        public void Load()
        {
            TemplateManager manager = new TemplateManager();
            // Each Load replaces the whole collection instead of merging it with an earlier one.
            _templates = manager.Load();
        }

        /// <summary>テンプレート定義ファイルを読み込む</summary>
        /// <param name="path">テンプレート定義ファイルパス</param>
        /// <remarks></remarks>
        public void Load(string path)
        {
            TemplateManager manager = new TemplateManager();
            _templates = manager.Load(path);
        }

        /// <summary>テンプレート定義ファイルを読み込む</summary>
        /// <param name="systemType">システム区分</param>
        /// <remarks></remarks>
        public void Load(SystemTypes systemType)
        {
            TemplateManager manager = new TemplateManager();
            _templates = manager.Load(systemType);
        }

        #region Private Method
        /// <summary>型定義に基づきパラメータを変換する処理です</summary>
        /// <param name="parameter">パラメータ</param>
        /// <param name="type">型名式</param>
        /// <returns>変換後のパラメータ</returns>
        /// <remarks></remarks>
        /// <history>変更日, 5/25/2012, 変更者, 変更の概要</history>
        protected object ConvertValue(string parameter, string type)
        {
            // Type text such as "integer,hex" is split into type "integer" and condition "hex".
            // Text without a comma keeps an empty condition, and any items after the second are
            // ignored.
            string condition = string.Empty;
            if (type.IndexOf(',') >= 0)
            {
                string[] buffer = type.Split(',');
                type = buffer[0];
                condition = buffer[1];
            }
            return ConvertValue(parameter, type, condition);
        }

        /// <summary>型定義に基づきパラメータを変換する処理です</summary>
        /// <param name="parameter">パラメータ</param>
        /// <param name="type">型名式</param>
        /// <param name="condition">条件式</param>
        /// <returns>変換後のパラメータ</returns>
        /// <remarks></remarks>
        /// <history>変更日, 5/25/2012, 変更者, 変更の概要</history>
        protected object ConvertValue(string parameter, string type, string condition)
        {
            object convert = null;
            // Type names are matched case-insensitively. For the built-in types, a TryParse that
            // fails leaves the default value, so bad text gives false, 0 or DateTime.MinValue
            // instead of an exception.
            switch (type.ToLowerInvariant())
            {
                case "boolean":
                    bool convBoolean = false;
                    bool.TryParse(parameter, out convBoolean);
                    convert = convBoolean;
                    break;
                case "integer":
                    // With condition "hex" the text goes to NumberUtils.HexStringToInteger; any
                    // other condition parses it as decimal text.
                    if (condition.ToLower().Equals("hex")){
                        convert = NumberUtils.HexStringToInteger(parameter);
                    }else{
                        int convInteger = 0;
                        int.TryParse(parameter, out convInteger);
                        convert = convInteger;
                    }
                    break;
                case "long":
                    long convLong = 0;
                    long.TryParse(parameter, out convLong);
                    convert = convLong;
                    break;
                case "single":
                    float convSingle = 0;
                    float.TryParse(parameter, out convSingle);
                    convert = convSingle;
                    break;
                case "double":
                    double convDouble = 0;
                    double.TryParse(parameter, out convDouble);
                    convert = convDouble;
                    break;
                case "datetime":
                    DateTime convDateTime = DateTime.MinValue;
                    DateTime.TryParse(parameter, out convDateTime);
                    convert = convDateTime;
                    break;
                case "string":
                    convert = parameter;
                    break;
                default:
                    // Any other name is resolved as a .NET type name in its original casing, for
                    // example "System.Decimal". GetType with true throws if the name cannot be
                    // resolved, and ChangeType throws if the text cannot be converted.
                    Type objectType = System.Type.GetType(type, true);
                    convert = Convert.ChangeType(parameter, objectType);
                    break;
            }
            return convert;
        }

        /// <summary>編集定義に従いパラメータを加工する処理です</summary>
        /// <param name="key">編集式</param>
        /// <param name="source">入力値</param>
        /// <param name="subValue">パラメータ</param>
        /// <param name="reverse">逆算するか</param>
        /// <returns>加工後のパラメータ</returns>
        /// <remarks></remarks>
        protected string ManufactureValue(string key, string source, IList<string> subValue, bool reverse)
        {
            string value;
            // The edit name is matched case-insensitively, reverse undoes the edit where it can,
            // and an unknown name throws ArgumentOutOfRangeException.
            switch (key.ToLower())
            {
                case "add":
                    // The four arithmetic edits parse both values as double, so non-numeric text
                    // throws. With subValue[0] = "5", "add" turns "10" into "15", and reverse
                    // turns "15" back into "10"; "sub", "mul" and "div" swap in the same way.
                    if (!reverse)
                    {
                        value = Conversions.ToString(((double.Parse(source)) + double.Parse(subValue[0])));
                    }
                    else
                    {
                        value = Conversions.ToString(((double.Parse(source)) - double.Parse(subValue[0])));
                    }
                    break;
                case "sub":
                    if (!reverse)
                    {
                        value = Conversions.ToString(((double.Parse(source)) - double.Parse(subValue[0])));
                    }
                    else
                    {
                        value = Conversions.ToString(((double.Parse(source)) + double.Parse(subValue[0])));
                    }
                    break;
                case "mul":
                    if (!reverse)
                    {
                        value = Conversions.ToString(((double.Parse(source)) * double.Parse(subValue[0])));
                    }
                    else
                    {
                        value = Conversions.ToString(((double.Parse(source)) / double.Parse(subValue[0])));
                    }
                    break;
                case "div":
                    if (!reverse)
                    {
                        value = Conversions.ToString(((double.Parse(source)) / double.Parse(subValue[0])));
                    }
                    else
                    {
                        value = Conversions.ToString(((double.Parse(source)) * double.Parse(subValue[0])));
                    }
                    break;
                case "format":
                    // Text that parses as a date is formatted with subValue[0] as a date format.
                    // Other text is placed into subValue[0] as a composite format, so that entry
                    // needs a {0} to show the source. Reverse returns the source unchanged.
                    if (!reverse)
                    {
                        DateTime temp;
                        if(DateTime.TryParse(source, out temp))
                        {
                            value = DateTime.Parse(source).ToString(subValue[0]);
                        }
                        else
                        {
                            value = string.Format(subValue[0], source);
                        }
                    }
                    else
                    {
                        value = source;
                    }
                    break;
                case "select":
                    int index;
                    // The source is a zero-based index into subValue: "1" with ["Off", "On"] gives
                    // "On". Empty or non-integer text, an index past the end, and reverse all
                    // return the source unchanged.
                    if (!reverse
                        && !string.IsNullOrEmpty(source)
                        && int.TryParse(source, out index)
                        && index < subValue.Count)
                    {
                        value = subValue[index];
                    }
                    else
                    {
                        value = source;
                    }
                    break;
                case "length":
                    // Cuts the source to the length given in subValue[0]: "abcdef" with "3" gives
                    // "abc". Shorter text and reverse pass through unchanged.
                    if (!reverse && source.Length > int.Parse(subValue[0]))
                    {
                        value = source.Substring(0, int.Parse(subValue[0]));
                    }
                    else
                    {
                        value = source;
                    }
                    break;
                case "nullable":
                    // Replaces one exact value with another: with ["0", "N/A"], source "0" becomes
                    // "N/A" and any other source is kept. Reverse does not map back.
                    if (!reverse && string.Equals(source, subValue[0]))
                    {
                        value = subValue[1];
                    }
                    else
                    {
                        value = source;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return value;
        }

        /// <summary>編集定義に従いパラメータを加工する処理です</summary>
        /// <param name="key">編集式</param>
        /// <param name="value">入力値</param>
        /// <param name="subValue">パラメータ</param>
        /// <param name="reverse">逆算するか</param>
        /// <remarks></remarks>
        /// <history>Version1.00, 2012/06/10, 実装</history>
        /// <history>Devel-Version, 2013/9/19, 機能拡張</history>
        [Obsolete("古いメソッドです。ManufactureValue メソッドを使用してください。")]
        protected void ManufactureParameter(string key, ref string value, List<string> subValue, bool reverse)
        {
            // Writes the result of ManufactureValue back into value through the ref parameter.
            value = ManufactureValue(key, value, subValue, reverse);
        }
        #endregion
    }
}
