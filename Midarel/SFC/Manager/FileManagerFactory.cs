/*
 * Chooses the file manager for a model's system type and passes it the settings, the equipment
 * entity and the templates loaded from the model's template file. The grouping of system types
 * matches ExcelManagerFactory, plus a ChillerRemote case that the Excel factory does not have.
 * Types not listed raise InvalidOperationException.
 */
using System;
using Midarel.Entity;
using Midarel.Manager;
using Midarel.SFC.Entity;

namespace Midarel.SFC.Manager
{
    public class FileManagerFactory
    {
        public AbstractFileManager GetFileManager(SystemModelDefault systemDefault, Settings settings, EquipmentEntity equipmentEntity)
        {
            // Templates are loaded again on every call and passed into whichever manager is built.
            var templates = new TemplateManager().Load(systemDefault.GetTemplateFullPath());
            AbstractFileManager manager = null;
            switch (systemDefault.SystemType)
            {
                case SystemTypes.VdLcc:
                case SystemTypes.VdLccJg:
                case SystemTypes.TouchScreen128:
                    manager = new TouchScreenFileManager(settings, equipmentEntity, templates);
                    break;
                case SystemTypes.Compliant:
                case SystemTypes.G3Mg:
                case SystemTypes.SingleSplit:
                case SystemTypes.MultiSplit:
                    manager = new CompliantFileManager(settings, equipmentEntity, templates);
                    break;
                case SystemTypes.BACnet:
                    manager = new BACnetFileManager(settings, equipmentEntity, templates);
                    break;
                case SystemTypes.ChillerRemote:
                    manager = new ChillerRemoteFileManager(settings, equipmentEntity, templates);
                    break;
                case SystemTypes.MultiRemote:
                    manager = new MultiRemoteFileManager(settings, equipmentEntity, templates);
                    break;
                case SystemTypes.WifiControl:
                    manager = new WifiControlFileManager(settings, equipmentEntity, templates);
                    break;
                default:
                    throw new InvalidOperationException("対応しないシステム種別が指定されました。");
            }

            return manager;
        }
    }
}
