/*
 * Holds the name and in-use flag of one unit count control level. Both values are copied into a
 * new instance by CloneableClone, which the typed Clone and ICloneable.Clone share.
 */
using System;
using System.ComponentModel;

namespace Midarel.Entity
{
    /// <summary>
    /// 台数制御レベル 1 段分の名称と使用有無を表します。
    /// </summary>
    public class LevelEntity : ICloneable
    {
        #region フィールド

        private string _name;
        private bool _use;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 名称なし・未使用の <see cref="LevelEntity"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LevelEntity()
        {
            // An empty name and false match the DefaultValue attributes, so a level left untouched
            // can be written to XML without either value.
            _name = string.Empty;
            _use = false;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// レベル名称を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// このレベルを使用するかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool Use
        {
            get { return _use; }
            set { _use = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public LevelEntity Clone()
        {
            // The cast always holds because CloneableClone builds a LevelEntity.
            return (LevelEntity)this.CloneableClone();
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        protected object CloneableClone()
        {
            // A bool and an immutable string are copied, so editing the copy never changes this
            // level.
            return new LevelEntity()
            {
                Name = this.Name,
                Use = this.Use,
            };
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            // Returns the same copy as the typed Clone, typed as object.
            return this.CloneableClone();
        }

        #endregion
    }
}
