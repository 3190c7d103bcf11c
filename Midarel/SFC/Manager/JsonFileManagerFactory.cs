using System;
using Midarel.Entity;
using Midarel.Manager;
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// Maps a system default to its JSON file manager; only the 128 touch screen's new-format model is handled.
    /// </summary>
    public class JsonFileManagerFactory
    {
        /// <summary>
        /// 出力テンプレートの情報からファイル管理を行うオブジェクトを生成します。
        /// </summary>
        /// <param name="systemDefault"></param>
        /// <param name="settings"></param>
        /// <param name="equipmentEntity"></param>
        /// <returns></returns>
        public AbstractJsonFileManager GetFileManager(SystemModelDefault systemDefault, Settings settings, EquipmentEntity equipmentEntity)
        {
            // Checked before the template load, so an unsupported format never touches the
            // template file.
            if (!systemDefault.AllowNewSettingFileFormat) throw new InvalidOperationException("対応しないシステム種別が指定されました。");

            TemplateCollection tc = new TemplateManager().Load(systemDefault.GetTemplateFullPath());
            switch (systemDefault.SystemType)
            {
                case SystemTypes.TouchScreen128:
                    return new TouchScreenJsonFileManager(settings, equipmentEntity, tc);
                default:
                    throw new InvalidOperationException("対応しないシステム種別が指定されました。");
            }
        }
    }
}
