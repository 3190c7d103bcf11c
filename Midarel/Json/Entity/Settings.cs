using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// Root of the settings file. Every section is initialized, so a new instance serializes
    /// without null sections, except SystemSetting.MonthlyMeterReadings.
    /// </summary>
    public class Settings : ICloneable
    {

        #region プロパティ

        /// <summary>
        /// 製品名 プロパティ
        /// </summary>
        public string ProductName { get; set; } = string.Empty;

        /// <summary>
        /// ファイルバージョン プロパティ
        /// </summary>
        public string FileVersion { get; set; } = string.Empty;

        /// <summary>
        /// 運用モード プロパティ
        /// </summary>
        [DefaultValue("")]
        public string ProductRunMode { get; set; } = string.Empty;

        /// <summary>
        /// 国情報 プロパティ
        /// </summary>
        public CountryTypes CountryType { get; set; }

        /// <summary>
        /// 概要 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string Outline { get; set; } = string.Empty;

        /// <summary>
        /// システムタイプ プロパティ
        /// </summary>
        public SystemTypes SystemType { get; set; } = SystemTypes.None;

        /// <summary>
        /// 周波数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int Frequency { get; set; } = 50;

        /// <summary>
        /// 納入顧客 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string Customer { get; set; } = string.Empty;

        /// <summary>
        /// 納入代理店 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string Vendor { get; set; } = string.Empty;

        /// <summary>
        /// サーバタイプ プロパティ
        /// </summary>
        public ServerTypes ServerType { get; set; }

        /// <summary>
        /// システム設定 プロパティ
        /// </summary>
        public SystemSetting SystemSetting { get; set; } = new SystemSetting();

        /// <summary>
        ///　オプション設定 プロパティ
        /// </summary>
        public OptionEntity OptionSetting { get; set; } = new OptionEntity();

        /// <summary>
        /// ESMRT保有サーバー情報 プロパティ
        /// </summary>
        public ServerSettingCollection ServerSettings { get; set; } = new ServerSettingCollection();

        /// <summary>
        /// コントローラ内蔵I/O設定 プロパティ
        /// </summary>
        public ControllerBuildInSetting ControllerBuildInSetting { get; set; } = new ControllerBuildInSetting();

        /// <summary>
        /// 室外機集合 プロパティ
        /// </summary>
        public OutdoorSettingCollection OutdoorSettings { get; set; } = new OutdoorSettingCollection();

        /// <summary>
        /// ゾーン名称設定 プロパティ
        /// </summary>
        public ZoneComposite ZoneSetting { get; set; } = new ZoneComposite();

        /// <summary>
        /// レベル設定 プロパティ
        /// </summary>
        public LevelSetting LevelSetting { get; set; } = new LevelSetting();

        /// <summary>
        /// ゾーン名設定 プロパティ
        /// </summary>
        public ZoneNameSetting ZoneNameSetting { get; set; } = new ZoneNameSetting();

        /// <summary>
        /// メール設定 プロパティ
        /// </summary>
        public MailSettingEntity MailSetting { get; set; } = new MailSettingEntity();

        /// <summary>
        /// デジタルIO設備 プロパティ
        /// </summary>
        public DigitalIOEquipmentSettingCollection DigitalIOEquipmentSettings { get; set; } = new DigitalIOEquipmentSettingCollection();

        /// <summary>
        /// ピークカット設定グループ プロパティ
        /// </summary>
        public PeakCutSetting PeakCutSetting { get; set; } = new PeakCutSetting();

        /// <summary>
        /// オプション連携
        /// </summary>
        public List<KeyValuePair<string, string>> Options { get; set; } = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// 運用情報 プロパティ
        /// </summary>
        public List<string> Logs { get; set; } = new List<string>();

        /// <summary>
        /// システム機種番号 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int SystemModelNo { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public Settings Clone()
        {
            // Copies the whole tree, including servers, outdoor units, zones and mail, so the copy
            // can be edited without changing the settings in use.
            return this.CloneableClone<Settings>();
        }

        #endregion

        #region ICloneableメンバー

        /// <summary>
        /// This is the same deep copy as Clone(), returned as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone<Settings>();
        }

        #endregion

    }
}
