/*
 * Describes sheet settings as they are serialized to XML. A wrapper holds a list of SheetSetting
 * entries, each tagged with a system type and a server type and carrying the size and input-limit
 * collections for that sheet. GetInputLimit is the lookup into the input collection by window,
 * control, column, row and value number.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;

namespace Midarel.SFC.Entity
{
    #region SheetSettingCollection
    /// <summary>
    /// Wrapper whose list serializes as a SheetSettings element holding one SheetSetting element
    /// per entry.
    /// </summary>
    public class SheetSettingCollection
    {
        #region プロパティ
        /// <summary>
        /// Created with the object and exposed without a setter, so callers and the serializer both
        /// add to this one list.
        /// </summary>
        private List<SheetSetting> _sheetSettingCollection = new List<Entity.SheetSetting>();
        /// <summary>
        /// シート毎の情報
        /// </summary>
        /// <returns></returns>
        [XmlArray("SheetSettings")]
        [XmlArrayItem("SheetSetting", typeof(SheetSetting))]
        public List<SheetSetting> SheetSettings
        {
            get { return this._sheetSettingCollection; }
        }
        #endregion

        #region コンストラクタ＆デストラクタ
        /// <summary>
        /// 情報クラスの初期化を行います。
        /// </summary>
        public SheetSettingCollection()
        {
        }
        #endregion
    }

    #endregion

    #region SheetSetting
    /// <summary>
    /// シート情報エンティティ
    /// </summary>
    /// <remarks></remarks>
    public class SheetSetting
    {
        /// <summary>
        /// システムタイプ
        /// </summary>
        /// <returns></returns>
        [XmlAttribute("Type")]
        [DefaultValue(SystemTypes.Default)]
        public SystemTypes SystemType { get; set; }
        /// <summary>
        /// サーバータイプ
        /// </summary>
        /// <returns></returns>
        [XmlAttribute("Server")]
        [DefaultValue(ServerTypes.None)]
        public ServerTypes ServerType { get; set; }
        /// <summary>
        /// シートサイズ制御の情報リストを取得、又は設定を行います。
        /// </summary>
        [XmlArray("SheetSizeCollection")]
        [XmlArrayItem("Control", typeof(SheetSizeEntity))]
        public SheetSizeCollection SheetSizeCollection { get; set; }
        /// <summary>
        /// 入力制限値の情報リストを取得、又は設定を行います。
        /// </summary>
        [XmlArray("SheetInputCollection")]
        [XmlArrayItem("Control", typeof(SheetInputEntity))]
        public SheetInputCollection SheetInputCollection { get; set; }

        #region コンストラクタ＆デストラクタ
        /// <summary>
        /// 情報クラスの初期化を行います。
        /// </summary>
        public SheetSetting()
        {
            // These values match the DefaultValue attributes, so values left out of the XML keep
            // these defaults. Both collections exist after construction unless a setter later
            // replaces them.
            this.SystemType = SystemTypes.Default;
            this.ServerType = ServerTypes.None;
            this.SheetSizeCollection = new SheetSizeCollection();
            this.SheetInputCollection = new SheetInputCollection();
        }
        #endregion

        /// <summary>
        /// 入力制限値を取得します。
        /// </summary>
        /// <param name="windowName"></param>
        /// <param name="controlName"></param>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <param name="valueNo"></param>
        /// <returns></returns>
        public SheetInputEntity GetInputLimit(string windowName, string controlName, string column, string row, string valueNo)
        {
            // Builds a probe entity from the arguments. Because Key normalizes window and control,
            // those two match regardless of case or surrounding spaces, while column, row and
            // valueNo must match exactly. Returns null when nothing matches.
            SheetInputEntity entity = new SheetInputEntity(windowName, controlName, column, row, valueNo);
            return this.SheetInputCollection.GetEntity(entity);
        }
    }
    #endregion
}
