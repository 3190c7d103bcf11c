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

        /// <summary>
        /// 能力名から同じ筐体の機種を探すときのフィルター名（能力名に含まれる筐体機種名）
        /// </summary>
        /// <param name="self">The Self.</param>
        /// <returns>壁掛けは "FXSN1Q"、筐体機種名の決まっていない機種は空文字（能力名で絞り込まない）。</returns>
        public static string GetFilterName(this ModelTypes self)
        {
            // The wall-mounted casing name is the one the model upgrade names (FXSN1Q); an empty
            // name matches every capacity name.
            switch (self)
            {
                case ModelTypes.HighWall1:
                case ModelTypes.HighWall2:
                case ModelTypes.HighWall3:
                    return "FXSN1Q";
                default:
                    return string.Empty;
            }
        }
    }
}
