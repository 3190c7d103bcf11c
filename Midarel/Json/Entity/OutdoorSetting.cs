using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// 室外機設定
    /// </summary>
    public class OutdoorSetting : ICloneable, IComparable
    {

        #region プロパティ

        /// <summary>
        /// 室外機番号 プロパティ
        /// </summary>
        /// <remarks>室外機の実態管理番号</remarks>
        [DefaultValue(0)]
        public int No
        {
            // No has no storage of its own. It reads ODUCalcID, so the two always hold the same
            // value.
            get { return this.ODUCalcID; }
            // Setting No overwrites ODUCalcID as well, and the reverse is also true. Code that
            // sets both with different values keeps only the one assigned last.
            set { this.ODUCalcID = value; }
        }

        /// <summary>
        /// 室外機演算ID プロパティ
        /// </summary>
        /// <remarks>室外機の実態管理番号</remarks>
        [DefaultValue(0)]
        public int ODUCalcID { get; set; } = 0;

        /// <summary>
        /// サーバNo プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int ServerNo { get; set; } = 0;

        /// <summary>
        /// モジュールアドレス プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int ModuleAddress { get; set; } = 0;

        /// <summary>
        /// LANTALIA-LINKNo プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int TCCLINKNo { get; set; } = 0;

        /// <summary>
        /// 冷媒フロー系統アドレス プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int RefLineAddress { get; set; } = 0;

        /// <summary>
        /// ユニットタイプ プロパティ
        /// </summary>
        [DefaultValue(UnitTypes.None)]
        public UnitTypes UnitType { get; set; }

        /// <summary>
        /// 形名 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string ModelName { get; set; } = string.Empty;

        /// <summary>
        /// 単機合成 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int CapacityNo { get; set; } = 0;

        /// <summary>
        /// 合併形名 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string CombinatedModel { get; set; } = string.Empty;

        /// <summary>
        /// 単機ユニット名称 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string UnitName { get; set; } = string.Empty;

        /// <summary>
        /// デマンド値制御設定 プロパティ
        /// </summary>
        public DemandAlarmCollection DemandAlarmSetting { get; set; } = default(DemandAlarmCollection);

        /// <summary>
        /// LANTALIA-LINK判別 プロパティ
        /// </summary>
        [DefaultValue(LantaliaLinkDecisionType.None)]
        public LantaliaLinkDecisionType LantaliaLinkDecisionType { get; set; }

        /// <summary>
        /// 機種番号 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int ModelNo { get; set; } = 0;

        /// <summary>
        /// 電力メータチャネル プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int PowerMeterChannel { get; set; } = 0;

        /// <summary>
        /// ローカル通信アドレス（スレーブ通信） プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int LocalSerialNo { get; set; } = 0;

        /// <summary>
        /// 親系統情報部門ID プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int ParentID { get; set; }

        /// <summary>
        /// ローカル通信アドレス（スレーブ通信）更新用 プロパティ
        /// </summary>
        [JsonIgnore]
        public int IndoorSerialNo { get; set; }

        /// <summary>
        /// 制御項目の設定 プロパティ
        /// </summary>
        public PeakCutOutdoor PeakCutDemand { get; set; } = new PeakCutOutdoor();

        /// <summary>
        /// 室外機容量 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public double ODUCapacity { get; set; } = 0;

        /// <summary>
        /// 電力計メータ番号 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string WHMNo { get; set; } = string.Empty;

        /// <summary>
        /// 基準電力量Min プロパティ
        /// </summary>
        [DefaultValue(0.0)]
        public double EstmBaseWHMin { get; set; } = 0.0;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public OutdoorSetting Clone()
        {
            // Returns a detached copy made through serialization, so changing the copy's
            // PeakCutDemand or DemandAlarmSetting leaves this instance untouched. IndoorSerialNo
            // is marked JsonIgnore, so it is not carried over through JSON and should not be
            // relied on in the copy.
            return this.CloneableClone<OutdoorSetting>();
        }

        /// <summary>
        /// 比較処理
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Anything that is not an OutdoorSetting, null included, compares as equal. Sorting a
            // mixed list therefore leaves those items where the sort happens to put them.
            if (!(obj is OutdoorSetting))
            {
                // Returning 0 here means "same position", not "less than" or "greater than".
                return 0;
            }

            // The result is the difference of the two numbers, so only its sign matters. For
            // example, No 3 against No 7 gives -4, which puts 3 first.
            var outdoor = (OutdoorSetting)obj;
            // 昇順で設定
            return this.No - outdoor.No;
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// Both Clone entry points go through the same helper, so the typed and untyped copies
        /// behave identically.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone<OutdoorSetting>();
        }

        #endregion

    }

}
