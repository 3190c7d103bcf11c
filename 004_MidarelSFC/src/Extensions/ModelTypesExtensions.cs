using Midarel.Entity;

namespace Midarel.SFC.Extensions
{
    /// <summary>
    /// ModelTypesExtensions の概要の説明です
    /// </summary>
    public static class ModelTypesExtensions
    {

        /// <summary>
        /// TCCエリアマネージャ単独用のモデルの種類か
        /// </summary>
        /// <param name="self">The Self.</param>
        /// <returns>bool.</returns>
        public static bool IsOnlyNewLantaliaLink(this ModelTypes self)
        {
            // Only the generic zone control model is limited to the new link.
            return self == ModelTypes.Generic_ZoneControl;
        }
    }
}
