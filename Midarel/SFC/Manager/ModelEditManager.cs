using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// 基本機器モデル情報（利用者が選ぶ機種のリスト）を周波数と仕向けで読み込みます。
    /// </summary>
    public class ModelEditManager
    {

        /// <summary>
        /// Carrier installs read a separate model file, as the model-list update does.
        /// </summary>
        private string ModelPath => Country.IsCarrier ? FileUtility.GetAppSettingPath("CarrierModel") : FileUtility.GetAppSettingPath("Model");

        /// <summary>
        /// Returns the first model set matching both frequency and customer keyword. With no match,
        /// carrier installs get an empty entity and others get the exception rethrown.
        /// </summary>
        public EquipmentEntity Read(int frequency, string customer)
        {
            var serializer = new GenericXmlSerializer<EquipmentCollection>();
            var list = serializer.ReadObject(ModelPath);
            try
            {
                return list.Items.First(x => x.Frequency == frequency && x.Customer.IsKeyword(customer));
            }
            catch (System.Exception)
            {
                if (Country.IsCarrier) return new EquipmentEntity();   // ディフォルトが存在しない場合は
                else throw;                                            // 例外的な処理が必要
            }
        }
    }
}
