/*
 * Looks up one equipment record in an XML capacity file by frequency and customer, choosing the
 * file from app settings by whether the country runs in carrier mode, and falling back to an empty
 * record only in carrier mode.
 */
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    public class CapacityEquipmentManager
    {

        /// <summary>
        /// Carriers read the "CarrierCapacityModel" setting and everyone else reads
        /// "CapacityModel", so the same Read call targets a different XML file in each mode.
        /// </summary>
        private string CapacityPath => Country.IsCarrier ? FileUtility.GetAppSettingPath("CarrierCapacityModel") : FileUtility.GetAppSettingPath("CapacityModel");

        public EquipmentEntity Read(int frequency, string customer)
        {
            return Read(CapacityPath, frequency, customer);
        }


        public EquipmentEntity Read(string capacityPath, int frequency, string customer)
        {
            var serializer = new GenericXmlSerializer<EquipmentCollection>();
            var list = serializer.ReadObject(capacityPath);
            try
            {
                // First throws when no item has this frequency and a customer matching by
                // IsKeyword; the catch below turns that into an empty entity for carriers and
                // rethrows for everyone else.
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
