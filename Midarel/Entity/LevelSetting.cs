/*
 * Keeps the array of unit count control levels and the subtotal level number, and derives the list
 * of levels in use from each level's Use flag. A new instance holds DefaultLevelCount empty-named
 * levels with the first three in use; reading from XML replaces the whole array through Levels.
 * EnableLevelCollection builds a fresh list on each read and EnableLevel counts it. Both are
 * marked XmlIgnore, so nothing derived is stored. CloneableClone copies the array level by level,
 * so the copy and the original share no LevelEntity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 台数制御レベルの設定（各レベルと小計レベル）を表します。
    /// </summary>
    public class LevelSetting : ICloneable
    {
        #region 定数

        /// <summary>
        /// 既定のレベル数。
        /// </summary>
        public const int DefaultLevelCount = 5;

        #endregion

        #region フィールド

        private LevelEntity[] _levels;
        private int _subTotalLevel;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 名称なしのレベルを 5 段持ち、1～3 段目を使用する <see cref="LevelSetting"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <remarks>ファイルから読み込んだ場合は、ファイルのレベル配列で置き換わります。</remarks>
        public LevelSetting()
        {
            _levels = new LevelEntity[DefaultLevelCount];
            for (int i = 0; i < _levels.Length; i++)
            {
                // i < 3 marks indexes 0, 1 and 2 as in use, so EnableLevel starts at 3 of 5.
                _levels[i] = new LevelEntity() { Use = i < 3 };
            }
            _subTotalLevel = 0;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// レベルの配列を取得または設定します。
        /// </summary>
        [XmlArray("Levels")]
        [XmlArrayItem("Level", typeof(LevelEntity))]
        public LevelEntity[] Levels
        {
            get { return _levels; }
            // Stores the given array itself, so the caller's array and this setting share their
            // elements; null is accepted.
            set { _levels = value; }
        }

        /// <summary>
        /// 小計を取るレベル（1 から数える）を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int SubTotalLevel
        {
            get { return _subTotalLevel; }
            set { _subTotalLevel = value; }
        }

        /// <summary>
        /// 指定した位置（0 から数える）のレベルを取得します。
        /// </summary>
        /// <param name="index">レベルの位置。</param>
        /// <returns>レベル。</returns>
        [IndexerName("Items")]
        public LevelEntity this[int index]
        {
            // Reads the array directly, so a null array or an index outside 0 to Levels.Length - 1
            // throws.
            get { return _levels[index]; }
        }

        /// <summary>
        /// 使用するレベルの数を取得します。
        /// </summary>
        [XmlIgnore]
        public int EnableLevel
        {
            // Builds the full list each time it is read, so each call walks the whole array.
            get { return this.EnableLevelCollection.Count; }
        }

        /// <summary>
        /// 使用するレベルを、並び順のまま取得します（小計レベルの選択肢に使用します）。
        /// </summary>
        [XmlIgnore]
        public List<LevelEntity> EnableLevelCollection
        {
            get
            {
                var result = new List<LevelEntity>();
                if (_levels != null)
                {
                    foreach (LevelEntity level in _levels)
                    {
                        // Null slots and unused levels are skipped: Use flags true, false, true,
                        // null, true give three levels in array order.
                        if (level != null && level.Use)
                        {
                            result.Add(level);
                        }
                    }
                }
                return result;
            }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public LevelSetting Clone()
        {
            return (LevelSetting)this.CloneableClone();
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        /// <remarks>レベルも 1 件ずつ複製するため、コピー側の編集は元に影響しません。</remarks>
        protected object CloneableClone()
        {
            // The new instance's five default levels are replaced below, so the copy's array
            // length always follows this one's.
            var clone = new LevelSetting();
            if (_levels == null)
            {
                clone.Levels = null;
            }
            else
            {
                clone.Levels = new LevelEntity[_levels.Length];
                for (int i = 0; i < _levels.Length; i++)
                {
                    // Null slots stay null in the copy; any other level is cloned.
                    clone.Levels[i] = (_levels[i] == null) ? null : _levels[i].Clone();
                }
            }
            clone.SubTotalLevel = this.SubTotalLevel;
            return clone;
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
