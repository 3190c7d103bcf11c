/*
 * Lets the user edit the BACnet communication settings on a copy, checks that copy on OK, and then
 * copies its values into the original object. Initialize takes the copy from Settings, so Settings
 * must be assigned before the form loads. The property grid edits only that copy. The OK handler
 * runs Check, then Execute, then closes the dialog. A failed check selects the bad item in the
 * grid, throws, and leaves the dialog open. Cancel or closing the window therefore never touches
 * Settings.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Utilities;

namespace Midarel.SFC
{
    /// <summary>
    /// BACnet の通信設定（設定の BACnetSetting）を編集するダイアログです。
    /// </summary>
    /// <remarks>
    /// 設定のコピーをプロパティ グリッドで編集し、[OK] で入力を検査してから設定へ書き戻します。[キャンセル] では書き戻しません。
    /// 検査するのは、ポート番号（0～65535）、COV のユニキャスト送信先の IP アドレスと他セグメントのネットワーク番号（1～65534）、
    /// デフォルト ルーターの IP アドレス（入力したとき）、ユーザー設定のデバイス インスタンス番号（0～4194302）です。
    /// </remarks>
    public partial class BACnetSettingDialog : BaseWindow
    {
        #region 定数

        /// <summary>
        /// ポート番号の最大値です。
        /// </summary>
        private const int MaxPort = 65535;

        /// <summary>
        /// 他セグメントのネットワーク番号 (DNET) の最大値です（65535 はブロードキャスト）。
        /// </summary>
        private const int MaxNetworkNumber = 65534;

        /// <summary>
        /// デバイス インスタンス番号の最大値です（4194303 は未設定を表す）。
        /// </summary>
        private const int MaxDeviceInstance = 4194302;

        #endregion

        #region メンバ変数

        /// <summary>
        /// 編集中の BACnet 設定（設定のコピー）です。
        /// </summary>
        private BACnetSetting _editSetting;

        #endregion

        #region プロパティ

        /// <summary>
        /// 編集する設定を取得または設定します。
        /// </summary>
        public Settings Settings { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// BACnetSettingDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BACnetSettingDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 設定の BACnet 設定のコピーをプロパティ グリッドに表示します。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // With Settings or its BACnetSetting null this line throws; BaseWindow.OnLoad then
            // shows the exception and the grid stays without an object.
            this._editSetting = this.Settings.BACnetSetting.Clone();
            // 配列は参照の複製なので、編集が設定に及ばないよう要素を複製する
            if (this._editSetting.ComModuleParameters != null)
            {
                // The copy's array is replaced by its own copy, so edits made through the grid
                // change only these elements; Execute later hands this array to the original.
                this._editSetting.ComModuleParameters = (int[])this._editSetting.ComModuleParameters.Clone();
            }
            // From here on the grid writes straight into _editSetting; nothing reaches Settings
            // until Execute runs.
            this.SettingPropertyGrid.SelectedObject = this._editSetting;
        }

        /// <summary>
        /// [OK] ボタンで入力を検査し、設定へ書き戻して閉じます。
        /// </summary>
        private void OKActionButton_Click(object sender, EventArgs e)
        {
            // TryAction catches errors from the block. An ApplicationException from Check is shown
            // as a warning, and because DialogResult is not set the dialog stays open for
            // correction.
            this.TryAction(() =>
            {
                this.Check(this._editSetting);
                // Runs only when every check has passed, so a failed check never leaves the
                // original half updated.
                this.Execute();
                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            });
        }

        #endregion

        #region ビジネスロジック

        /// <summary>
        /// BACnet 設定の入力を検査します。正しくない値があれば、その項目を選んで例外を投げます。
        /// </summary>
        /// <param name="setting">検査する BACnet 設定</param>
        /// <exception cref="ApplicationException">正しくない値がある場合。</exception>
        private void Check(BACnetSetting setting)
        {
            // Checks run in this order and stop at the first failure, so only one item is selected
            // and reported. Example: ListeningPort 70000 is above 65535, so the grid selects
            // ListeningPort and the message names that property.
            this.CheckRange(nameof(BACnetSetting.ListeningPort), setting.ListeningPort, 0, MaxPort);
            this.CheckRange(nameof(BACnetSetting.BroadcastPort), setting.BroadcastPort, 0, MaxPort);

            // The unicast address matters only in the two unicast modes; for any other CovAddress
            // value it is not checked at all.
            if (setting.CovAddress == CovSendAddressTypes.SameSegmentUnicast || setting.CovAddress == CovSendAddressTypes.OtherSegmentUnicast)
            {
                this.CheckIpAddress(nameof(BACnetSetting.CovUnicastAddress), setting.CovUnicastAddress);
            }

            if (setting.CovAddress == CovSendAddressTypes.OtherSegmentUnicast)
            {
                // The network number is checked only when sending to another segment; 0 is
                // rejected as well as values above the maximum.
                this.CheckRange(nameof(BACnetSetting.CovUnicastDNET), setting.CovUnicastDNET, 1, MaxNetworkNumber);
            }

            // The default router is optional: null or empty skips the check, while any other text
            // must pass the IP address check.
            if (!string.IsNullOrEmpty(setting.DefaultRouter))
            {
                this.CheckIpAddress(nameof(BACnetSetting.DefaultRouter), setting.DefaultRouter);
            }

            // The instance number is checked only when the user setting is chosen; in other modes
            // its value is ignored here.
            if (setting.DeviceInstanceNumber == DeviceInstanceNumberTypes.UserSetting)
            {
                this.CheckRange(nameof(BACnetSetting.InstanceNumberSetting), setting.InstanceNumberSetting, 0, MaxDeviceInstance);
            }
        }

        /// <summary>
        /// 値が範囲内かを検査します。
        /// </summary>
        /// <param name="propertyName">項目のプロパティ名</param>
        /// <param name="value">値</param>
        /// <param name="minimum">最小値</param>
        /// <param name="maximum">最大値</param>
        private void CheckRange(string propertyName, long value, long minimum, long maximum)
        {
            // Both bounds are inclusive, and int values widen to long, so the comparison cannot
            // overflow.
            if (value < minimum || maximum < value)
            {
                this.SelectProperty(propertyName);
                throw new ApplicationException(this.GetMessage(MessageID.M1805, propertyName));
            }
        }

        /// <summary>
        /// 値が機器の IP アドレスかを検査します。
        /// </summary>
        /// <param name="propertyName">項目のプロパティ名</param>
        /// <param name="value">値</param>
        private void CheckIpAddress(string propertyName, string value)
        {
            // Null or empty is rejected before StringUtility is called, so the utility never
            // receives an empty value.
            if (string.IsNullOrEmpty(value) || !StringUtility.CheckValidIpAddress(value))
            {
                this.SelectProperty(propertyName);
                throw new ApplicationException(this.GetMessage(MessageID.M1805, propertyName));
            }
        }

        /// <summary>
        /// プロパティ グリッドで項目を選びます。
        /// </summary>
        /// <param name="propertyName">項目のプロパティ名</param>
        private void SelectProperty(string propertyName)
        {
            GridItem item = this.SettingPropertyGrid.SelectedGridItem;
            // Walks up from the currently selected item to the root of the grid. If nothing is
            // selected, item stays null and the method selects nothing.
            while (item != null && item.Parent != null)
            {
                item = item.Parent;
            }

            if (item == null)
            {
                return;
            }

            // Searches only two levels below the root, categories and then their properties. A
            // property nested deeper is not found, and the method then returns without selecting
            // anything.
            foreach (GridItem category in item.GridItems)
            {
                foreach (GridItem property in category.GridItems)
                {
                    if (property.PropertyDescriptor != null && property.PropertyDescriptor.Name == propertyName)
                    {
                        property.Select();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 編集した値を設定の BACnet 設定へ書き戻します（設定が持つ BACnet 設定はそのままで、値だけを変えます）。
        /// </summary>
        private void Execute()
        {
            // Copies every public instance property that can be read and written and takes no
            // index, from the copy into the existing object. Code that holds a reference to
            // Settings.BACnetSetting therefore sees the new values, while read-only properties
            // keep their old ones. Afterwards the original and _editSetting share the same
            // ComModuleParameters array.
            foreach (PropertyInfo property in typeof(BACnetSetting).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(this.Settings.BACnetSetting, property.GetValue(this._editSetting));
                }
            }
        }

        #endregion
    }
}
