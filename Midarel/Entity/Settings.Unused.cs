using System.Collections.Generic;

namespace Midarel.Entity
{
    /// <summary>
    /// 設定項目クラス
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// シリアルインタフェース設定インスタンス
        /// </summary>
        public Settings_SerialInterface Settings_SerialInterface { get; set; }

        /// <summary>
        /// システム設定インスタンス
        /// </summary>
        public Settings_System SystemSetting { get; set; }

        /// <summary>
        ///BACnetグループ情報
        /// </summary>
        public List<BACnetGroup> BACnetGroup { get; set; }

        /// <summary>
        ///BACnet接続確認用インデックス
        /// </summary>
        public int BACnetConnectConfirm { get; set; }
    }
}
