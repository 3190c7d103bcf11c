/*
 * Describes one log file by name, size, last write time and two outcome flags, and orders log
 * entries by file name.
 */
using System;
using System.Xml.Serialization;
using VALRIVIA.Framework;

namespace Midarel.Entity
{
    /// <summary>
    /// ログエンティティクラス
    /// </summary>
    public class LogEntity : AbstractEntity, IComparable, IComparable<LogEntity>
    {
        /// <summary>ファイル名フィールド</summary>
        private string _fileName;
        /// <summary>サイズフィールド</summary>
        private long _size;
        /// <summary>最終更新日フィールド</summary>
        private DateTime _lastWriteDate;
        /// <summary>成功フィールド</summary>
        private bool _isSuccess;
        /// <summary>復元フィールド</summary>
        private bool _isRestore;

        /// <summary>ファイル名</summary>
        public string FileName
        {
            get { return this._fileName; }
            set { this._fileName = value; }
        }

        /// <summary>サイズ</summary>
        public long Size
        {
            get { return this._size; }
            set { this._size = value; }
        }

        /// <summary>最終更新日</summary>
        public DateTime LastWriteDate
        {
            get { return this._lastWriteDate; }
            set { this._lastWriteDate = value; }
        }

        /// <summary>成功</summary>
        public bool IsSuccess
        {
            get { return this._isSuccess; }
            set { this._isSuccess = value; }
        }

        /// <summary>復元</summary>
        public bool IsRestore
        {
            get { return this._isRestore; }
            set { this._isRestore = value; }
        }

        /// <summary>コンストラクタ</summary>
        public LogEntity()
        {
            // Starts empty and at DateTime.MinValue, so an entry never filled from a file shows
            // the earliest possible date rather than a real time.
            this._fileName = string.Empty;
            this._size = 0;
            this._lastWriteDate = DateTime.MinValue;
            this._isSuccess = false;
            this._isRestore = false;
        }

        #region IComparable メンバ

        /// <summary>比較する</summary>
        public int CompareTo(object obj)
        {
            if (false == (obj is LogEntity))
            {
                // A null argument is not a LogEntity either, so it also throws ArgumentException.
                throw new System.ArgumentException("obj");
            }

            return this.CompareTo((LogEntity)obj);
        }

        /// <summary>比較する</summary>
        public int CompareTo(LogEntity other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // string.Compare uses the current culture and places a null FileName before any
            // non-null name; for example, "a.log" sorts before "b.log". Size, date and flags play
            // no part, so entries with the same name compare as 0.
            return string.Compare(this.FileName, other.FileName);
        }

        #endregion
    }
}
