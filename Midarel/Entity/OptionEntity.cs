/*
 * Holds the last value handed out by each numbering sequence, plus two flags. The sequences cover
 * indoor unit serials, outdoor unit numbers, power meter serials, floor, area and tenant names,
 * equipment, external objects and indoor unique IDs. Every value starts at 0, an empty string or
 * false, the state before anything is numbered. Unlike the other entities, the class does not
 * implement ICloneable; its typed Clone copies every field into a new instance.
 */
using System.ComponentModel;

namespace Midarel.Entity
{
    /// <summary>
    /// オプション設定（採番の最終値と確認フラグ）を表します。
    /// </summary>
    public class OptionEntity
    {
        #region フィールド

        private bool _centralAddresCheck;
        /// <summary>
        /// The indoor serial and outdoor unit number are kept as strings, so their unused value is
        /// the empty string rather than 0.
        /// </summary>
        private string _lastLocalIndoorSerialNo;
        private string _lastOutdoorUnitNo;
        /// <summary>
        /// The remaining counters are ints and start at 0.
        /// </summary>
        private int _lastPowerMeterSerialNo;
        private int _lastFloorNameNo;
        private int _lastAreaNameNo;
        private int _lastMonthlyReportTenantNameNo;
        private int _lastTenantNameNo;
        private int _lastEquipmentNo;
        private int _lastObjectSerialNo;
        private int _lastIndoorUniqueID;
        private bool _validatedOutput;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 採番前の状態で <see cref="OptionEntity"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public OptionEntity()
        {
            // Each starting value equals the property's DefaultValue. If the two differed, a value
            // equal to the DefaultValue could be left out when written to XML and then come back
            // as the constructor value when read.
            _centralAddresCheck = false;
            _lastLocalIndoorSerialNo = string.Empty;
            _lastOutdoorUnitNo = string.Empty;
            _lastPowerMeterSerialNo = 0;
            _lastFloorNameNo = 0;
            _lastAreaNameNo = 0;
            _lastMonthlyReportTenantNameNo = 0;
            _lastTenantNameNo = 0;
            _lastEquipmentNo = 0;
            _lastObjectSerialNo = 0;
            _lastIndoorUniqueID = 0;
            _validatedOutput = false;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 集中アドレスを確認するかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool CentralAddresCheck
        {
            get { return _centralAddresCheck; }
            set { _centralAddresCheck = value; }
        }

        /// <summary>
        /// 最後に採番した室内機シリアルNoを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string LastLocalIndoorSerialNo
        {
            get { return _lastLocalIndoorSerialNo; }
            // Stores whatever is given, null included; only the constructor guarantees a non-null
            // string.
            set { _lastLocalIndoorSerialNo = value; }
        }

        /// <summary>
        /// 最後に採番した室外機Noを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string LastOutdoorUnitNo
        {
            get { return _lastOutdoorUnitNo; }
            set { _lastOutdoorUnitNo = value; }
        }

        /// <summary>
        /// 最後に採番した電力量計シリアルNoを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int LastPowerMeterSerialNo
        {
            get { return _lastPowerMeterSerialNo; }
            // Holds the last serial given out, not the next one; 0 means none so far.
            set { _lastPowerMeterSerialNo = value; }
        }

        /// <summary>
        /// 最後に採番したフロア名Noを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int LastFloorNameNo
        {
            get { return _lastFloorNameNo; }
            set { _lastFloorNameNo = value; }
        }

        /// <summary>
        /// 最後に採番したエリア名Noを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int LastAreaNameNo
        {
            get { return _lastAreaNameNo; }
            set { _lastAreaNameNo = value; }
        }

        /// <summary>
        /// 最後に採番した月報テナント名Noを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int LastMonthlyReportTenantNameNo
        {
            get { return _lastMonthlyReportTenantNameNo; }
            set { _lastMonthlyReportTenantNameNo = value; }
        }

        /// <summary>
        /// 最後に採番したテナント名Noを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int LastTenantNameNo
        {
            get { return _lastTenantNameNo; }
            set { _lastTenantNameNo = value; }
        }

        /// <summary>
        /// 最後に採番した設備Noを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int LastEquipmentNo
        {
            get { return _lastEquipmentNo; }
            set { _lastEquipmentNo = value; }
        }

        /// <summary>
        /// 最後に採番した外部オブジェクト接続用シリアルNoを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int LastObjectSerialNo
        {
            get { return _lastObjectSerialNo; }
            set { _lastObjectSerialNo = value; }
        }

        /// <summary>
        /// 最後に採番した室内機のユニークIDを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int LastIndoorUniqueID
        {
            get { return _lastIndoorUniqueID; }
            // Like the other int counters, stored as set with no range or order check, so a value
            // smaller than before is accepted.
            set { _lastIndoorUniqueID = value; }
        }

        /// <summary>
        /// 検証を済ませて出力した設定かどうかを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool ValidatedOutput
        {
            get { return _validatedOutput; }
            // Only a flag: nothing in this class sets it, and Clone carries it over.
            set { _validatedOutput = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public OptionEntity Clone()
        {
            // The cast always holds because CloneableClone builds an OptionEntity.
            return (OptionEntity)this.CloneableClone();
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        protected object CloneableClone()
        {
            // Every value is an int, a bool or an immutable string, so the copy shares nothing
            // that can change with this instance. A copy's counters can be advanced without moving
            // the original's.
            return new OptionEntity()
            {
                CentralAddresCheck = this.CentralAddresCheck,
                LastLocalIndoorSerialNo = this.LastLocalIndoorSerialNo,
                LastOutdoorUnitNo = this.LastOutdoorUnitNo,
                LastPowerMeterSerialNo = this.LastPowerMeterSerialNo,
                LastFloorNameNo = this.LastFloorNameNo,
                LastAreaNameNo = this.LastAreaNameNo,
                LastMonthlyReportTenantNameNo = this.LastMonthlyReportTenantNameNo,
                LastTenantNameNo = this.LastTenantNameNo,
                LastEquipmentNo = this.LastEquipmentNo,
                LastObjectSerialNo = this.LastObjectSerialNo,
                LastIndoorUniqueID = this.LastIndoorUniqueID,
                ValidatedOutput = this.ValidatedOutput,
            };
        }

        #endregion
    }
}
