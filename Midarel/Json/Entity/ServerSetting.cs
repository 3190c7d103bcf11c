using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// ESMRT保有サーバー情報
    /// </summary>
    public class ServerSetting : IComparable, ICloneable
    {

        #region プロパティ

        /// <summary>
        /// サーバNo プロパティ
        /// </summary>
        public int No { get; set; }

        /// <summary>
        /// サーバ名のソート用 プロパティ
        /// </summary>
        [JsonIgnore]
        public string MasterName { get; set; } = string.Empty;

        /// <summary>
        /// サーバ名
        /// </summary>
        [DefaultValue("")]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// IPアドレス プロパティ
        /// </summary>
        [DefaultValue("")]
        public string IPAddress { get; set; } = string.Empty;

        /// <summary>
        /// サブネットマスク プロパティ
        /// </summary>
        [DefaultValue("")]
        public string SubnetMask { get; set; } = string.Empty;

        /// <summary>
        /// デフォルトゲートウェイ プロパティ
        /// </summary>
        [DefaultValue("")]
        public string DefaultGateway { get; set; } = string.Empty;

        /// <summary>
        /// プロキシ プロパティ
        /// </summary>
        [DefaultValue("")]
        public string Proxy { get; set; } = string.Empty;

        /// <summary>
        /// ドメインネームサーバ設定 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string Dns { get; set; } = string.Empty;

        /// <summary>
        /// アドレスの設定方法 プロパティ
        /// </summary>
        [DefaultValue(SettingMethodType.Manual)]
        public SettingMethodType AddressSettingType { get; set; }

        /// <summary>
        /// TCS-NET通信(20/21)ｲﾝﾀｰﾌｪｰｽ設定 プロパティ
        /// </summary>
        public RelayInterface[] TcsNetInterface { get; set; }

        /// <summary>
        /// TCS-NET通信(20/21)ｲﾝﾀｰﾌｪｰｽ設定数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int TcsNetCount { get; set; }

        /// <summary>
        /// デジタルIO(30)ｲﾝﾀｰﾌｪｰｽ設定 プロパティ
        /// </summary>
        public RelayInterface[] DigitalIOInterface { get; set; }

        /// <summary>
        /// デジタルIO(30)ｲﾝﾀｰﾌｪｰｽ設定数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int DigitalIOCount { get; set; }

        /// <summary>
        /// パルス(50)ｲﾝﾀｰﾌｪｰｽ設定 プロパティ
        /// </summary>
        public RelayInterface[] PulseInterface { get; set; }

        /// <summary>
        /// パルス(50)ｲﾝﾀｰﾌｪｰｽ設定数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int PulseCount { get; set; }

        /// <summary>
        /// 本体機内蔵I/O プロパティ
        /// </summary>
        public RelayInterface[] BuiltInIOInterface { get; set; }

        /// <summary>
        /// オプション設定 プロパティ
        /// </summary>
        public List<KeyValuePair<string, string>> Options { get; set; } = new List<KeyValuePair<string, string>>();

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public ServerSetting Clone()
        {
            // Copies every interface array and the Options list. MasterName is JsonIgnore, so it
            // is not carried over through JSON.
            return this.CloneableClone<ServerSetting>();
        }

        /// <summary>
        /// サーバ名のソート用名称で比較する
        /// </summary>
        /// <param name="obj">比較するオブジェクト</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Sorting uses MasterName, not Name. MasterName is JsonIgnore, so a server loaded from
            // JSON keeps the empty initializer value, and loaded servers compare equal until
            // MasterName is set. A null MasterName on this side throws. The argument must be a
            // ServerSetting, or the cast throws.
            return this.MasterName.CompareTo(((ServerSetting)obj).MasterName);
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// The untyped ICloneable path gives the same copy as Clone().
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone<ServerSetting>();
        }

        #endregion

    }
}
