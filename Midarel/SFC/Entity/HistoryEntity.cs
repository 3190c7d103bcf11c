/*
 * One history record for a settings file, serialized as XML. Country, system, server and model
 * number are written as attributes named Country, System, Server and ModelNo, while FilePath,
 * Created, Updated and OutputPath become elements. DefaultValue causes ServerType None and ModelNo
 * 0 to be omitted from the output. FileName and FileDirectory are computed from FilePath on every
 * read and, having no setter, are not serialized.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 履歴アイテム
    /// </summary>
    public class HistoryEntity
    {
        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath { get; set; }

        #region Properties

        /// <summary>
        /// ファイル名(拡張子アリ)
        /// </summary>
        public string FileName
        {
            // Path.GetFileName returns null when FilePath is null.
            get { return Path.GetFileName(this.FilePath); }
        }

        /// <summary>
        /// 地区コード
        /// </summary>
        [XmlAttribute]
        public CountryTypes Country { get; set; }

        /// <summary>
        /// システム種別
        /// </summary>
        [XmlAttribute(AttributeName = "System")]
        public SystemTypes SystemType { get; set; }

        /// <summary>
        /// サーバー種別。
        /// </summary>
        [XmlAttribute(AttributeName = "Server")]
        [DefaultValue(ServerTypes.None)]
        public ServerTypes ServerType { get; set; }

        /// <summary>
        /// モデル NO
        /// </summary>
        [XmlAttribute(AttributeName = "ModelNo")]
        [DefaultValue(0)]
        public int SystemModelNo { get; set; }

        /// <summary>
        /// ファイル作成日時
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// ファイル更新日時
        /// </summary>
        public DateTime Updated { get; set; }

        /// <summary>
        /// ファイルのあるフォルダパス
        /// </summary>
        public string FileDirectory
        {
            // This is the directory part of FilePath. For a bare file name with no folder it is an
            // empty string.
            get { return Path.GetDirectoryName(this.FilePath); }
        }

        /// <summary>
        /// 保存済みファイルの出力した先のパス
        /// </summary>
        [XmlArrayItem("Path", typeof(string))]
        public System.Collections.Generic.List<string> OutputPath { get; set; } = new System.Collections.Generic.List<string>();
        #endregion
    }
}
