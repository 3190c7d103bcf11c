/*
 * Writes settings files for a chiller remote, one per template, choosing the writer by file
 * extension. A network template is filled with the first server's IP address, subnet mask length
 * and gateway, using the system defaults when the mask or gateway is blank. A system template is
 * filled with the values of SystemSetting properties whose names come from the template's
 * header/footer entries. The encoding is set from each template before its file is written.
 */
using System.IO;
using System.Text;
using VALRIVIA.Framework.Util;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.Collections;
using Midarel.Entity;
using Midarel.Manager;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// カンタンリモコン用のファイルマネージャ
    /// </summary>
    public class ChillerRemoteFileManager : AbstractFileManager
    {
        /// <summary>IPアドレスの付番記号</summary>
        private const char addressSplitChar = '.';

        /// <summary>
        /// 計測器ファイルのデフォルト値情報
        /// </summary>
        private SystemModelDefault _systemDefault;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="settings">各種設定</param>
        /// <param name="equipmentEntity">機種情報</param>
        /// <param name="templateCollection">各出力フォーマット情報</param>
        public ChillerRemoteFileManager(Settings settings, EquipmentEntity equipmentEntity, TemplateCollection templateCollection)
            : base(settings, equipmentEntity, templateCollection)
        {
            var systemDefaultManager = new SystemModelDefaultManager();
            _systemDefault = systemDefaultManager.GetSystemModelDefault(settings, true);
        }

        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <param name="folder">出力フォルダ名</param>
        public override void OutputFiles(string folder)
        {
            foreach (TemplateEntity template in this.TemplateCollection.Items)
            {
                // The extension is compared upper-cased, so ".network" also matches; templates
                // with any other extension are skipped.
                switch (template.Extension.ToUpperInvariant())
                {
                    case @".NETWORK": // ネットワーク設定ファイル
                        this.OutputNetworkFile(folder, template);
                        break;

                    case @"": // システム設定用
                        this.OutputSystemFile(folder, template);
                        break;
                }
            }
        }

        /// <summary>
        /// ネットワーク設定ファイルの出力
        /// </summary>
        /// <param name="directory">ファイルを格納するディレクトリ</param>
        /// <param name="template">出力フォーマット</param>
        private void OutputNetworkFile(string directory, TemplateEntity template)
        {
            this.SetEncoding(template);
            // Only server number 1 of ServerSettings is written.
            this.OutputNetworkSettingFile(Path.Combine(directory, template.FileName), template, 1);
        }

        /// <summary>
        /// システム設定ファイルの出力
        /// </summary>
        /// <param name="directory">ファイルを格納するディレクトリ</param>
        /// <param name="template">出力フォーマット</param>
        private void OutputSystemFile(string directory, TemplateEntity template)
        {
            this.SetEncoding(template);
            this.OutputSystemSettingFile(Path.Combine(directory, template.FileName), template);
        }

        /// <summary>
        /// ネットワーク設定ファイルの書き込み
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="template">出力フォーマット</param>
        /// <param name="serverNo">サーバ番号</param>
        private void OutputNetworkSettingFile(string filePath, TemplateEntity template, int serverNo)
        {
            var setting = this.Settings.ServerSettings[serverNo];
            var ipAddress = setting.IPAddress;
            var subnetMask = setting.SubnetMask;
            var defaultGataWay = setting.DefaultGateway;

            // A value counts as blank when removing its dots leaves nothing, so "..." is treated
            // like an empty string; the default replaces it only when the defaults object and its
            // value are both non-null.
            if (string.IsNullOrEmpty(subnetMask.Replace(addressSplitChar.ToString(), string.Empty)))
            {
                // サーバ構成図に記載されている値が空文字の場合、サブネットマスクはデフォルト値を使用する。
                subnetMask = this._systemDefault?.DefaultNetMask ?? subnetMask;
            }

            if (string.IsNullOrEmpty(defaultGataWay.Replace(addressSplitChar.ToString(), string.Empty)))
            {
                // サーバ構成図に記載されている値が空文字の場合、デフォルトゲートウェイはデフォルト値を使用する
                defaultGataWay = this._systemDefault?.DefaultGateway ?? defaultGataWay;
            }

            // IPアドレスを正規化
            // NOTE:無効な値が設定されている場合は問答無用でテンプレートに反映される
            ipAddress = StringUtility.FixAddressString(ipAddress);
            subnetMask = StringUtility.FixAddressString(subnetMask);
            defaultGataWay = StringUtility.FixAddressString(defaultGataWay);
            // The mask length, not the mask itself, is the second format argument.
            var subnetMaskLength = StringUtility.GetSubnetMaskLength(subnetMask);

            // The order fixes the placeholders: {0} IP address, {1} mask length, {2} gateway.
            object[] parameters = new object[]
            {
                ipAddress,
                subnetMaskLength,
                defaultGataWay,
            };

            // The source-code template is chosen by the server type's name, so each server type
            // can have its own text.
            string fileValue = string.Format(template.GetTemplate(FormatAreas.SourceCode, this.Settings.ServerType.ToString()).Value, parameters);

            using (StreamWriter stream = new StreamWriter(filePath, false, this.Encoding))
            {
                stream.Write(fileValue);
            }
        }

        /// <summary>
        /// システム設定ファイルの書き込み
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="template">システム設定ファイルのテンプレート</param>
        private void OutputSystemSettingFile(string filePath, TemplateEntity template)
        {
            // Splitting on '{' gives one more piece than there are braces, e.g. "a{0}b{1}c" gives
            // 3 pieces, so indexes 0 to 2 cover every placeholder {0} and {1}.
            var values = template.GetTemplateValue(FormatAreas.SourceCode).Split('{');

            using (StreamWriter stream = new StreamWriter(filePath, false, this.Encoding))
            {
                for (int ii = 0; ii <= values.Length - 1; ii++)
                {
                    // Indexes with no header/footer entry keep their split text, which only
                    // matters if the template uses that placeholder.
                    FormatEntity format = template.GetTemplate(FormatAreas.HeaderFooter, ii.ToString());
                    if (format == null)
                    {
                        continue;
                    }
                    var propertyName = format.Value;
                    // The entry's Value is a property name on SystemSetting; that property's
                    // string value becomes format argument ii.
                    values[ii] = ReflectionUtils.GetPropertyValue(propertyName, this.Settings.SystemSetting).ToString();
                }

                var value = template.GetTemplateValue(FormatAreas.SourceCode);
                string[] parameters = values;
                // The array is passed as the whole argument list, so values[i] fills {i}; extra
                // pieces beyond the highest placeholder are ignored.
                string text = string.Format(value, parameters);
                stream.Write(text);
            }
        }
    }
}
