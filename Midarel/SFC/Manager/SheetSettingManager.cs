/*
 * Loads the sheet input-limit collection from the XML file named by the "SheetSetting" app setting
 * and builds one merged SheetSetting for a system and server type. The merge starts from the
 * Default entry, overlays the entry for that system type with no server, then the entry for that
 * system and server. Items that match are updated and new items are appended. Matching uses
 * BinarySearch, so each destination collection is sorted before lookups and again after items are
 * appended. Every Read reparses the file, and the merged result is the Default entry object from
 * that parse, changed in place.
 */
using System;
using Midarel.SFC.Entity;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// 入力制限値管理クラス
    /// </summary>
    public class SheetSettingManager
    {
        /// <summary>
        /// 入力制限値ファイル
        /// </summary>
        private String _path = FileUtility.GetAppSettingPath("SheetSetting");

        /// <summary>
        /// 入力制限値情報を取得します。
        /// </summary>
        /// <returns></returns>
        public SheetSettingCollection Read()
        {
            var serializer = new GenericXmlSerializer<SheetSettingCollection>();
            // A null deserialization result becomes an InvalidOperationException, so callers never
            // get null back.
            return serializer.ReadObject(_path) ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// 指定したデータを入力制限値情報を出力します。
        /// </summary>
        /// <param name="setting"></param>
        public void Write(SheetSettingCollection setting)
        {
            var serializer = new GenericXmlSerializer<SheetSettingCollection>();
            serializer.WriteObject(_path, setting);
        }

        /// <summary>
        /// 入力制限値情報を取得します。
        /// </summary>
        /// <returns></returns>
        public SheetSetting GetSheetSetting()
        {
            // Default with no server returns the Default entry, sorted, with no overlays.
            return GetSheetSetting(SystemTypes.Default, ServerTypes.None);
        }

        /// <summary>
        /// 機種種別とサーバ種別から、入力制限値情報を取得する
        /// </summary>
        /// <param name="systemType"></param>
        /// <param name="serverType"></param>
        /// <returns></returns>
        public SheetSetting GetSheetSetting(SystemTypes systemType, ServerTypes serverType)
        {
            //戻り値
            SheetSetting sheetSetting = null;
            //入力制限値ファイルにすべての機種が設定されている場合、一括設定のみ対応（末尾で検索するので追加のみ対応）
            foreach (var setting in Read().SheetSettings)
            {
                // The merge base is the Default entry last seen before the matching system entry,
                // so a Default entry must come earlier in the file.
                if (setting.SystemType == SystemTypes.Default)
                {
                    sheetSetting = setting;
                    if (systemType == SystemTypes.Default)
                    {
                        break;
                    }
                }

                // Only the entry with no server type is merged here; server-specific entries are
                // merged later by UpdateSheetSettingServer.
                if (setting.SystemType == systemType & setting.ServerType == ServerTypes.None)
                {
                    //入力制限値ファイルが該当機種の場合
                    sheetSetting.SheetInputCollection.Sort();
                    sheetSetting.SheetSizeCollection.Sort();

                    //一括設定に該当機種のみにある値を追加
                    MergeSheetSizeSetting(setting, sheetSetting);
                    MergeSheetInputSetting(setting, sheetSetting);
                    break;
                }
            }

            // Sorting again puts items appended by the merge into order.
            sheetSetting.SheetInputCollection.Sort();
            sheetSetting.SheetSizeCollection.Sort();

            //認証サーバの場合、サーバ専用の入力制限値を追加
            UpdateSheetSettingServer(systemType, serverType, sheetSetting);

            return sheetSetting;
        }

        /// <summary>
        /// サーバ種類に応じて入力制限値を更新する
        /// </summary>
        private void UpdateSheetSettingServer(SystemTypes systemType, ServerTypes serverType, SheetSetting sheetSetting)
        {
            // Without a server type there is no second overlay.
            if (serverType == ServerTypes.None) return;

            //入力制限値情報を取得する
            foreach (var setting in Read().SheetSettings)
            {
                // These entries come from a fresh Read, so the merged values are separate objects
                // from the base entry.
                if (setting.SystemType == systemType & setting.ServerType == serverType)
                {
                    //入力制限値ファイルが該当機種の場合
                    MergeSheetSizeSetting(setting, sheetSetting);
                    MergeSheetInputSetting(setting, sheetSetting);
                    break;
                }
            }

            sheetSetting.SheetInputCollection.Sort();
            sheetSetting.SheetSizeCollection.Sort();
        }

        private void MergeSheetSizeSetting(SheetSetting source, SheetSetting destination)
        {
            foreach (var value in source.SheetSizeCollection)
            {
                // BinarySearch returns a non-negative index on a match. A match copies only the
                // minimum height and width; anything else is appended at the end until the caller
                // sorts again.
                var index = destination.SheetSizeCollection.BinarySearch(value);
                if (index > -1)
                {
                    destination.SheetSizeCollection[index].MinimumHeight = value.MinimumHeight;
                    destination.SheetSizeCollection[index].MinimumWidth = value.MinimumWidth;
                }
                else
                {
                    destination.SheetSizeCollection.Add(value);
                }
            }
        }

        private void MergeSheetInputSetting(SheetSetting source, SheetSetting destination)
        {
            foreach (var value in source.SheetInputCollection)
            {
                var index = destination.SheetInputCollection.BinarySearch(value);
                if (index > -1)
                {
                    // On a match only LimitInputByte is copied; unmatched items are appended.
                    destination.SheetInputCollection[index].LimitInputByte = value.LimitInputByte;
                }
                else
                {
                    destination.SheetInputCollection.Add(value);
                }
            }
        }

    }
}
