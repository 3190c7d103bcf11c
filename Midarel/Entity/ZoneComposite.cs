/*
 * Models a zone tree in which zones hold indoor units and further zones, and answers queries over
 * that tree. Every lookup is built on two private depth-first walks: CollectIndoors gathers indoor
 * units and CollectZones gathers zones. Both visit children in order and finish a zone's contents
 * before its later siblings. The server, interface and machine-number lookups rebuild the full
 * indoor list on every call and then filter it. Enumerate mirrors the same tree into a WinForms
 * TreeNode, and CloneableClone copies it with new child lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 子要素（ゾーン・室内機）を持つゾーン（複合パターンの複合要素）を表します。
    /// </summary>
    public class ZoneComposite : ZoneComponent
    {
        #region フィールド

        private List<ZoneComponent> _children;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 子要素を持たない <see cref="ZoneComposite"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ZoneComposite()
            : this(string.Empty)
        { }

        /// <summary>
        /// 名前を指定して、子要素を持たない <see cref="ZoneComposite"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="name">名前。</param>
        public ZoneComposite(string name)
            : base(name)
        {
            // Children は作成直後から空のリストにする（変換処理がそのまま Add する）。
            _children = new List<ZoneComponent>();
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 子要素を取得または設定します。ゾーン、室内機、単独の要素を混在して持てます。
        /// </summary>
        [XmlArray("Children")]
        [XmlArrayItem("ZoneComposite", typeof(ZoneComposite))]
        [XmlArrayItem("IndoorSetting", typeof(IndoorSetting))]
        [XmlArrayItem("ZoneComponent", typeof(ZoneComponent))]
        public List<ZoneComponent> Children
        {
            // The setter keeps the given list object itself, so after assignment Add, Remove and
            // RemoveAll work on the caller's list.
            get { return _children; }
            set { _children = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 指定した <see cref="ZoneComponent"/> を子要素の末尾に追加します。
        /// </summary>
        /// <param name="component"><see cref="ZoneComponent"/>。</param>
        public override void Add(ZoneComponent component)
        {
            _children.Add(component);
        }

        /// <summary>
        /// 指定した <see cref="ZoneComponent"/> を子要素から削除します。
        /// </summary>
        /// <param name="component"><see cref="ZoneComponent"/> への参照。</param>
        public override void Remove(ZoneComponent component)
        {
            // List.Remove drops only the first equal entry among the direct children and does
            // nothing if the component is absent. It never searches nested zones.
            _children.Remove(component);
        }

        /// <summary>
        /// 子要素を全て削除します。
        /// </summary>
        public override void RemoveAll()
        {
            _children.Clear();
        }

        /// <summary>
        /// 指定したノードの下にこのゾーンを表すノードを追加し、子要素をその下に列挙します。
        /// </summary>
        /// <param name="node">親となるツリーノード。</param>
        /// <remarks>室内機は自身のノードを追加しないため、ツリーにはゾーンだけが並びます。</remarks>
        public override void Enumerate(TreeNode node)
        {
            TreeNode own = node.Nodes.Add(this.Name);
            // Storing the zone in Tag lets code that holds a selected tree node get back to the
            // ZoneComposite that node stands for.
            own.Tag = this;
            foreach (ZoneComponent child in _children)
            {
                child.Enumerate(own);
            }
        }

        /// <summary>
        /// 配下の全ての室内機を、階層をたどった順に取得します。
        /// </summary>
        /// <returns>室内機のリスト。</returns>
        public List<IndoorSetting> GetIndoorList()
        {
            return this.GetIndoorList(true);
        }

        /// <summary>
        /// 配下の室内機を取得します。
        /// </summary>
        /// <param name="recursive">true: 下位のゾーンの室内機も含める。false: 直下の室内機だけ。</param>
        /// <returns>室内機のリスト。</returns>
        public List<IndoorSetting> GetIndoorList(bool recursive)
        {
            var result = new List<IndoorSetting>();
            this.CollectIndoors(result, recursive);
            return result;
        }

        /// <summary>
        /// 指定したサーバーに接続する室内機を取得します。
        /// </summary>
        /// <param name="server">サーバーNo。</param>
        /// <returns>室内機のリスト。</returns>
        public List<IndoorSetting> GetIndoorListToServer(int server)
        {
            // The result keeps depth-first order, and an empty list is returned when no indoor
            // unit matches.
            return this.GetIndoorList().FindAll(x => x.Server == server);
        }

        /// <summary>
        /// 指定したサーバーのインターフェースに接続する室内機を取得します。
        /// </summary>
        /// <param name="server">サーバーNo。</param>
        /// <param name="interfaceNo">インターフェース番号。</param>
        /// <returns>室内機のリスト。</returns>
        public List<IndoorSetting> GetindoorListToInterface(int server, int interfaceNo)
        {
            return this.GetIndoorList().FindAll(x => x.Server == server && x.InterfaceNo == interfaceNo);
        }

        /// <summary>
        /// 指定した機器番号の室内機を取得します。
        /// </summary>
        /// <param name="no">機器番号（<see cref="IndoorSetting.No"/>）。</param>
        /// <returns>最初に見つかった室内機。無い場合は null。</returns>
        public IndoorSetting GetIndoorSetting(int no)
        {
            // Find returns the first match in depth-first order, so if two indoor units share a No
            // the one reached earlier wins. With no match it returns null.
            return this.GetIndoorList().Find(x => x.No == no);
        }

        /// <summary>
        /// このゾーンと配下の全てのゾーンを、階層をたどった順に取得します。
        /// </summary>
        /// <returns>ゾーンのリスト。先頭はこのゾーンです。</returns>
        /// <remarks>各ゾーンの <see cref="GetIndoorList(bool)"/> に false を渡すと、室内機を重複なく一巡できます。</remarks>
        public List<ZoneComposite> GetZoneList()
        {
            var result = new List<ZoneComposite>();
            this.CollectZones(result);
            return result;
        }

        /// <summary>
        /// このインスタンスのコピーとして新しいオブジェクトを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        /// <remarks>子要素もそれぞれの型のまま複製します。</remarks>
        protected override object CloneableClone()
        {
            var clone = new ZoneComposite(this.Name)
            {
                DemandNo = this.DemandNo,
                SubTotalZoneLevel = this.SubTotalZoneLevel,
                TallyClassification = this.TallyClassification,
            };
            foreach (ZoneComponent child in _children)
            {
                // The clone gets its own new list, filled in the original order with whatever each
                // child's Clone returns, rather than sharing this instance's children.
                clone.Add(child.Clone());
            }
            return clone;
        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// 配下の室内機を結果に追加します。
        /// </summary>
        private void CollectIndoors(List<IndoorSetting> result, bool recursive)
        {
            foreach (ZoneComponent child in _children)
            {
                // A child that is neither an IndoorSetting nor a ZoneComposite, such as a plain
                // ZoneComponent, matches neither check and is skipped.
                var indoor = child as IndoorSetting;
                if (indoor != null)
                {
                    result.Add(indoor);
                    // An indoor unit is a leaf here, and the walk never looks inside it.
                    continue;
                }

                var zone = child as ZoneComposite;
                // For children [A(indoor), Z1{B, Z2{C}}, D] a recursive walk gives A, B, C, D. A
                // non-recursive walk gives A, D, because nested zones are passed over entirely.
                if (recursive && zone != null)
                {
                    zone.CollectIndoors(result, true);
                }
            }
        }

        /// <summary>
        /// このゾーンと配下のゾーンを結果に追加します。
        /// </summary>
        private void CollectZones(List<ZoneComposite> result)
        {
            // Adding this zone before its children makes the list pre-order: for this{Z1{Z2}, Z3}
            // the result is this, Z1, Z2, Z3.
            result.Add(this);
            foreach (ZoneComponent child in _children)
            {
                var zone = child as ZoneComposite;
                if (zone != null)
                {
                    zone.CollectZones(result);
                }
            }
        }

        #endregion
    }
}
