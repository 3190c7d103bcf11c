using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// ゾーン構成の要素（複合パターンのコンポーネント）を表します。
    /// </summary>
    /// <remarks>
    /// 子要素を持たない要素として単独でも使用します。子要素を持つ要素は <see cref="ZoneComposite"/>、
    /// 室内機は <see cref="IndoorSetting"/> です。
    /// </remarks>
    public class ZoneComponent : ICloneable
    {
        #region フィールド

        private string _name;
        private int _demandNo;
        private int _subTotalZoneLevel;
        private TallyClassifications _tallyClassification;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// <see cref="ZoneComponent"/> クラスの新しいインスタンスを既定のプロパティ値で初期化します。
        /// </summary>
        public ZoneComponent()
            : this(string.Empty)
        { }

        /// <summary>
        /// 名前を指定して <see cref="ZoneComponent"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="name">名前。</param>
        public ZoneComponent(string name)
        {
            _name = name;
            _demandNo = 0;
            _subTotalZoneLevel = 0;
            _tallyClassification = TallyClassifications.NotApplicable;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 名称を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 集中コン上でのデマンドNoを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int DemandNo
        {
            get { return _demandNo; }
            set { _demandNo = value; }
        }

        /// <summary>
        /// 小計を取るゾーンレベルを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int SubTotalZoneLevel
        {
            get { return _subTotalZoneLevel; }
            set { _subTotalZoneLevel = value; }
        }

        /// <summary>
        /// 集計区分を取得または設定します。
        /// </summary>
        [DefaultValue(TallyClassifications.NotApplicable)]
        public TallyClassifications TallyClassification
        {
            get { return _tallyClassification; }
            set { _tallyClassification = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 指定した <see cref="ZoneComponent"/> を末尾に追加します。子要素を持たない要素では何もしません。
        /// </summary>
        /// <param name="component"><see cref="ZoneComponent"/>。</param>
        public virtual void Add(ZoneComponent component)
        { }

        /// <summary>
        /// 指定した <see cref="ZoneComponent"/> を削除します。子要素を持たない要素では何もしません。
        /// </summary>
        /// <param name="component"><see cref="ZoneComponent"/> への参照。</param>
        public virtual void Remove(ZoneComponent component)
        { }

        /// <summary>
        /// 子要素を全て削除します。子要素を持たない要素では何もしません。
        /// </summary>
        public virtual void RemoveAll()
        { }

        /// <summary>
        /// 指定したノードの下に、この要素を表すノードを追加します。
        /// </summary>
        /// <param name="node">親となるツリーノード。</param>
        /// <remarks>追加したノードは Tag にこの要素を持ちます。</remarks>
        public virtual void Enumerate(TreeNode node)
        {
            TreeNode own = node.Nodes.Add(this.Name);
            own.Tag = this;
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。実行時の型は元と同じです。</returns>
        public ZoneComponent Clone()
        {
            return (ZoneComponent)this.CloneableClone();
        }

        /// <summary>
        /// このインスタンスのコピーとして新しいオブジェクトを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        /// <remarks>派生クラスは自身の値も複製するようにオーバーライドします。</remarks>
        protected virtual object CloneableClone()
        {
            return new ZoneComponent(this.Name)
            {
                DemandNo = this.DemandNo,
                SubTotalZoneLevel = this.SubTotalZoneLevel,
                TallyClassification = this.TallyClassification,
            };
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        #endregion
    }
}
