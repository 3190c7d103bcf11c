/*
 * Holds the settings of one indoor unit as a ZoneComponent: addresses, model data, location
 * numbers, contact channels, demand alarm entries and signal number strings. It overrides Class,
 * which starts as "IndoorSetting". No, IDUGroupID and IDUCalcTarget store nothing themselves; they
 * read and write ModelID, LocalSerialNo and AllowCalculateTarget, so each value appears twice in
 * serialized JSON, and whichever comes later wins when it is read. Sorting uses TCCLINKNo,
 * RefLineAddress, OutdoorUnitNo, IDUAddress and ModelID in that order. The signal strings and
 * demand alarms take no part in the sort.
 */
using System;
using System.ComponentModel;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// Adds ordering but no Equals or GetHashCode override, so CompareTo returning 0 says nothing
    /// about Equals.
    /// </summary>
    public class IndoorSetting : ZoneComponent, IComparable, IComparable<IndoorSetting>
    {
        //1	区分(Ver.1.0.27.0以降)

        [System.ComponentModel.DefaultValue(UnitTypes.None)]
        public UnitTypes UnitType { get; set; }

        //3	ユニオン・チェーン単体識別(int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int UniqueID { get; set; }

        /// <summary>
        /// An alias of ModelID, which is the final tie-breaker in CompareTo; setting No = 7 makes
        /// ModelID 7.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int No {
            get {
                return this.ModelID;
            }

            set {
                // Writing No overwrites ModelID, which can also move this setting's sort position.
                this.ModelID = value;
            }
        }

        //5	室内ユニットグループ番号
        [System.ComponentModel.DefaultValue(0)]
        public int IDUGroupID {
            // Reads LocalSerialNo, and the setter below writes it, so IDUGroupID and LocalSerialNo
            // can never hold different values.
            get {
                return this.LocalSerialNo;
            }

            set {
                this.LocalSerialNo = value;
            }
        }

        //6	液晶リモコンNO.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int ServerNo { get; set; }

        //7	排水遠隔監視接点設定器　モジュールアドレスint
        [System.ComponentModel.DefaultValue(0)]
        public int ModuleAddress { get; set; }

        //8	個別接点基板館内システムバス番号
        [System.ComponentModel.DefaultValue(0)]
        public int TCCLINKNo { get; set; }

        //9	中央アドレス
        [System.ComponentModel.DefaultValue(0)]
        public int CentralAddress { get; set; }

        //10	RAS系統アドレス
        [System.ComponentModel.DefaultValue(0)]
        public int RefLineAddress { get; set; }

        //11	室内ユニットアドレス
        [System.ComponentModel.DefaultValue(0)]
        public int IDUAddress { get; set; }

        //12	項目名の先頭文字列に続く任意
        [System.ComponentModel.DefaultValue("")]
        public override string Class { get; set; } = "IndoorSetting";

        //13	機種名(0～5文字)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public override string Name { get; set; } = string.Empty;

        //14	モデル名(0～13文字)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string CombinedModel { get; set; } = string.Empty;

        //15	モデル名(0～15文字)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string ModelName { get; set; } = string.Empty;

        //16	ユニット名(0～5文字)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string UnitName { get; set; } = string.Empty;
        
        //17	モデルコード(int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int ModelID { get; set; }

        //18	親ユニットマスタのユニットコード(int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int ParentID { get; set; }

        //19	KIT番号(int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int CapacityNo { get; set; }

        //20	台数別体系コード(int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(ModelTypes.None)]
        public ModelTypes ModelType { get; set; }

        //21	LANTALIA-LINK判定区分(int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(LantaliaLinkDecisionType.None)]
        public LantaliaLinkDecisionType LantaliaLinkDecisionType { get; set; }

        //22	液晶リモコン接続(int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(RemoteControlType.NoEquipment)]
        public RemoteControlType ConnectRemoteControl { get; set; }
        
        //23	集計対象(int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(CalculateTarget.Charge)]
        public CalculateTarget AllowCalculateTarget { get; set; }

        //24	集計対象(int)(Ver.1.0.27.0以降、1.0.27.0以前と同一の型)
        [System.ComponentModel.DefaultValue(0)]
        public int IDUCalcTarget {
            // Exposes AllowCalculateTarget as its int value, keeping a plain integer form beside
            // the enum.
            get {
                return (int)AllowCalculateTarget;
            }

            set {
                // The cast accepts any int without checking that CalculateTarget defines it; e.g.
                // 99 is stored as an undefined enum value and read back as 99.
                AllowCalculateTarget = (CalculateTarget)value;
            }
        }

        //25 フロア番号
        [System.ComponentModel.DefaultValue(0)]
        public int FloorNo { get; set; }

        //26 テナント番号
        [System.ComponentModel.DefaultValue(0)]
        public int TenantNo { get; set; }

        //27 エリア番号
        [System.ComponentModel.DefaultValue(0)]
        public int AreaNo { get; set; }

        //28 扉施錠接続用接点
        [System.ComponentModel.DefaultValue(0)]
        public int DoorLockChannel { get; set; }

        //29 火災警報接続用接点
        [System.ComponentModel.DefaultValue(0)]
        public int FireAlarmChannel { get; set; }

        //30 外部電力量計接続用接点 (int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int PowerMeterChannel { get; set; }

        //31 外部入力 一時停止出力設定 (int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int InputStopChannel { get; set; }

        //32 外部入力 操作入力設定 (int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int InputOperationChannel { get; set; }

        //33 外部出力 警報出力設定 (int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int OutputAlarmChannel { get; set; }

        //34 外部出力 操作出力設定 (int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int OutputOperationChannel { get; set; }

        //35 外部出力 冷媒ガス出力設定 (int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int OutputRefrigerantLeakChannel { get; set; }

        //36 外部電力量計２接続用接点 (int)(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int OtherPowerMeterChannel { get; set; }

        //37 RAS-KP 担当室内ユニット(int)(Ver.1.0.27.0以降、1.0.27.0以前と同一の型)
        [System.ComponentModel.DefaultValue(0)]
        public int OutdoorUnitNo { get; set; }

        //38 RAS系統中継アドレス(int)(Ver.1.0.27.0以降、1.0.27.0以前と同一の型)
        [System.ComponentModel.DefaultValue(0)]
        public int LocalSerialNo { get; set; }

        //39 室外ユニット機器番号(int)(Ver.1.0.27.0以降、1.0.27.0以前と同一の型)
        [System.ComponentModel.DefaultValue(0)]
        public int OutdoorLocalSerialNo { get; set; }

        //40 RCグループ担当室内ユニット
        [System.ComponentModel.DefaultValue(0)]
        public int RCGroupIndoorNo { get; set; }

        //41 汎用インターフェース㈢ (室内ユニット)
        [System.ComponentModel.DefaultValue(0.0)]
        public double GeneralPurposeInterfaceIndoor { get; set; }

        //42 汎用インターフェース㈢ (室外機)
        [System.ComponentModel.DefaultValue(0.0)]
        public double GeneralPurposeInterfaceOutdoor { get; set; }

        //43 	IDU機種馬力数 (Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public double IDUCapacity { get; set; }

        //44 IDU機種換算値下限値
        [System.ComponentModel.DefaultValue(0.0)]
        public double IDUEstmWHMin { get; set; }

        //45 UnitCategory マスタ情報による 0(indoor)/1(outdoor) (Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue(0)]
        public int UnitCategory { get; set; }

        //46 (項目名の先頭文字列に続く任意)
        public DemandAlarmCollection DemandAlarmSetting { get; set; } = new DemandAlarmCollection();

        //47 KEY信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string KEYNo { get; set; } = string.Empty;

        //48 FIRE信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string FIRENo { get; set; } = string.Empty;

        //49 WHM信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string WHMNo { get; set; } = string.Empty;

        //50 STOPIN信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string STOPINNo { get; set; } = string.Empty;

        //51 ONIN信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string ONINNo { get; set; } = string.Empty;

        //52 DOUT信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string DOUTNo { get; set; } = string.Empty;

        //53 ONOUT信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string ONOUTNo { get; set; } = string.Empty;

        //54 GASOUT信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string GASOUTNo { get; set; } = string.Empty;

        public int CompareTo(object obj)
        {
            // A null argument and an argument of another type both fail the is test and throw
            // ArgumentException, whereas the typed overload throws ArgumentNullException for null.
            if (!(obj is IndoorSetting))
            {
                throw new ArgumentException(nameof(obj));
            }

            return this.CompareTo((IndoorSetting)obj);
        }

        public int CompareTo(IndoorSetting other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            // Compares field by field and returns the first nonzero difference, so the result is a
            // signed distance rather than -1, 0 or 1; e.g. TCCLINKNo 3 against 1 returns 2.
            if (this.TCCLINKNo != other.TCCLINKNo)
            {
                return this.TCCLINKNo - other.TCCLINKNo;
            }
            else if (this.RefLineAddress != other.RefLineAddress)
            {
                // Reached only when TCCLINKNo matches; e.g. RefLineAddress 4 against 6 returns -2.
                return this.RefLineAddress - other.RefLineAddress;
            }
            else if (this.OutdoorUnitNo != other.OutdoorUnitNo)
            {
                // OutdoorUnitNo is checked before IDUAddress, so entries with the same TCCLINKNo
                // and RefLineAddress are grouped by OutdoorUnitNo first.
                return this.OutdoorUnitNo - other.OutdoorUnitNo;
            }
            else if (this.IDUAddress != other.IDUAddress)
            {
                return this.IDUAddress - other.IDUAddress;
            }
            else
            {
                // The last tie-breaker, read through ModelID, the field that No aliases; a result
                // of 0 here means all five keys match, even if other fields differ.
                return this.ModelID - other.ModelID;
            }
        }

        public override string ToString()
        {
            // Returns UnitName, which is string.Empty unless set, so a new setting prints as an
            // empty string.
            return this.UnitName;
        }
    }
}
