/*
 * Holds a demand number, a control mode and a list of target unit numbers. Instances sort by
 * DemandNo and then ControlMode; TargetUnit plays no part in the ordering. Cloning builds a new
 * instance with its own TargetUnit list, so adding or removing units on the clone leaves the
 * original list unchanged.
 */
using System;
using System.Collections.Generic;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 室外機のデマンド値に対する動作定義
    /// </summary>
    public class DemandModeEntity : ICloneable, IComparable, IComparable<DemandModeEntity>
    {
        /// <summary>
        /// デマンド No
        /// </summary>
        private int _demandNo;

        /// <summary>
        /// デマンド No
        /// </summary>
        public int DemandNo
        {
            get { return this._demandNo; }
            set { this._demandNo = value; }
        }

        /// <summary>
        /// 制御モード
        /// </summary>
        private int _controlMode;

        /// <summary>
        /// 制御モード
        /// </summary>
        public int ControlMode
        {
            get { return this._controlMode; }
            set { this._controlMode = value; }
        }

        /// <summary>
        /// 対象ユニット
        /// </summary>
        private System.Collections.Generic.List<int> _targetUnit = new System.Collections.Generic.List<int>();

        /// <summary>
        /// 対象ユニット
        /// </summary>
        public System.Collections.Generic.List<int> TargetUnit
        {
            get { return this._targetUnit; }
            // The setter replaces the list object itself. After a set, code that still holds the
            // old list no longer sees changes made through this property.
            set { this._targetUnit = value; }
        }

        /// <summary>
        /// Creates a new instance of the <b>DemandModeEntity</b> class.
        /// </summary>
        public DemandModeEntity()
        {
            this._demandNo = 0;
            // ControlMode starts at -1 and DemandNo at 0. A clone copies whatever values are
            // current at the time.
            this._controlMode = -1;
        }

        /// <summary>
        /// <see cref="System.ICloneable">ICloneable</see>を実装します。
        /// </summary>
        /// <returns>クローン オブジェクト。</returns>
        public DemandModeEntity Clone()
        {
            return (DemandModeEntity)this.CloneableClone();
        }

        /// <summary>
        /// 比較演算を行います。
        /// </summary>
        /// <param name="obj">比較演算修飾オブジェクト</param>
        /// <returns>比較演算の結果</returns>
        public int CompareTo(object obj)
        {
            // Any argument that is not a DemandModeEntity, including null, throws
            // ArgumentException here, not ArgumentNullException.
            if (!(obj is DemandModeEntity))
            {
                throw new ArgumentException("obj");
            }

            return this.CompareTo((DemandModeEntity)obj);
        }

        /// <summary>
        /// 比較演算を行います。
        /// </summary>
        /// <param name="other">比較演算修飾オブジェクト</param>
        /// <returns>比較演算の結果</returns>
        public int CompareTo(DemandModeEntity other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // DemandNo decides first, and ControlMode only breaks ties. For example, (1, 2)
            // against (1, 5) returns a negative value, and (2, 0) against (1, 5) returns a
            // positive one.
            int result = this.DemandNo.CompareTo(other.DemandNo);
            if (result != 0)
            {
                return result;
            }

            return this.ControlMode.CompareTo(other.ControlMode);
        }

        /// <summary>
        /// <see cref="System.ICloneable">ICloneable</see>を実装します。
        /// </summary>
        /// <returns>クローン オブジェクト。</returns>
        protected object CloneableClone()
        {
            // The object initializer overwrites the constructor defaults. TargetUnit is then
            // copied item by item into the new instance's own list, so the two lists share no
            // storage.
            var result = new DemandModeEntity()
            {
                DemandNo = this._demandNo,
                ControlMode = this._controlMode,
            };

            foreach (var targetUnit in this._targetUnit)
            {
                result.TargetUnit.Add(targetUnit);
            }

            return result;
        }

        /// <summary>
        /// <see cref="System.ICloneable">ICloneable</see>を実装します。
        /// </summary>
        /// <returns>クローン オブジェクト。</returns>
        object System.ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
