/*
 * Chooses the Excel manager for a model's system type, after loading the model's template file
 * through TemplateManager. Some system types share one manager: VdLcc, VdLccJg and TouchScreen128
 * use the touch-screen manager, and Compliant, G3Mg, SingleSplit and MultiSplit use the compliant
 * manager. BACnet, MultiRemote and WifiControl each have their own manager. Any type not listed,
 * including ChillerRemote, raises InvalidOperationException.
 */
using System;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.Manager;
using Midarel.SFC.Entity;

namespace Midarel.SFC.Manager
{
    public class ExcelManagerFactory
    {
        public AbstractExcelManager GetExcelManager(MessageManager message, SystemModelDefault systemDefault, Parameter parameter)
        {
            new TemplateManager().Load(systemDefault.GetTemplateFullPath());
            AbstractExcelManager manager = null;
            switch (systemDefault.SystemType)
            {
                case SystemTypes.VdLcc:
                case SystemTypes.VdLccJg:
                case SystemTypes.TouchScreen128:
                    manager = new TouchScreenExcelManager(message, systemDefault, parameter);
                    break;
                case SystemTypes.Compliant:
                case SystemTypes.G3Mg:
                case SystemTypes.SingleSplit:
                case SystemTypes.MultiSplit:
                    manager = new CompliantExcelManager(message, systemDefault, parameter);
                    break;
                case SystemTypes.BACnet:
                    manager = new BACnetExcelManager(message, systemDefault, parameter);
                    break;
                case SystemTypes.MultiRemote:
                    manager = new MultiRemoteExcelManager(message, systemDefault, parameter);
                    break;
                case SystemTypes.WifiControl:
                    manager = new WifiControlExcelManager(message, systemDefault, parameter);
                    break;
                default:
                    throw new InvalidOperationException("対応しないシステム種別が指定されました。");
            }

            return manager;
        }
    }
}
