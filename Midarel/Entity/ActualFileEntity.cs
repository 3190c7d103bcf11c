using System;
using VALRIVIA.Framework;

namespace Midarel.Entity
{
    /// <summary>
    /// 機器上に実在するファイルの一覧（Actualファイル）の1行を表すエンティティクラス
    /// </summary>
    /// <remarks>
    /// プロパティは「Actual」テンプレートのフィールド名で ActualFileStream が設定する。
    /// </remarks>
    public class ActualFileEntity : AbstractEntity
    {
        /// <summary>ファイル名フィールド</summary>
        private string _fileName;
        /// <summary>サイズフィールド</summary>
        private long _size;
        /// <summary>最終更新日フィールド</summary>
        private DateTime _lastWriteDate;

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

        /// <summary>コンストラクタ</summary>
        public ActualFileEntity()
        {
            this._fileName = string.Empty;
            this._size = 0;
            // MinValue marks a line whose date column is not mapped by the template.
            this._lastWriteDate = DateTime.MinValue;
        }
    }
}
