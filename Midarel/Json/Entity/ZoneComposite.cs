using System.Collections.Generic;
using System.ComponentModel;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// ゾーン名称設定
    /// </summary>
    /// <remarks>複合パターンの複合要素に該当</remarks>
    public class ZoneComposite : ZoneComponent
    {

        #region プロパティ

        /// <summary>
        /// クラス名 プロパティ
        /// </summary>
        [DefaultValue("")]
        public override string Class { get; set; } = "ZoneComposite";

        /// <summary>
        /// 名称 プロパティ
        /// </summary>
        [DefaultValue("")]
        public override string Name { get; set; } = string.Empty;

        /// <summary>
        /// 子要素 プロパティ
        /// </summary>
        public List<IndoorSetting> Children { get; set; } = new List<IndoorSetting>();

        #endregion

    }
}
