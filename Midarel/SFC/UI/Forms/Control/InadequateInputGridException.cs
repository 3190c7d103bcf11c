using System;
using System.Windows.Forms;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// グリッドのセルの入力が正しくないことを表す例外です。ウィンドウはグリッド、列、行からそのセルを選んで見せ、
    /// メッセージ番号があれば列の見出しと行番号でメッセージを組み立てます。
    /// </summary>
    public class InadequateInputGridException : ApplicationException
    {
        /// <summary>
        /// メッセージを指定して例外を初期化します。
        /// </summary>
        /// <param name="message">表示するメッセージ。</param>
        /// <param name="grid">入力の正しくないグリッド。</param>
        /// <param name="column">列の位置（0 始まり。特定の列がなければ -1）。</param>
        /// <param name="row">行の位置（0 始まり）。</param>
        public InadequateInputGridException(string message, BasicGrid grid, int column, int row)
            : base(message)
        {
            this.Grid = grid;
            this.Column = column;
            this.Row = row;
            this.MessageID = MessageID.None;
        }

        /// <summary>
        /// メッセージと列のキーを指定して例外を初期化します。行はグリッドのアクティブな行（なければ先頭の行）です。
        /// </summary>
        /// <param name="message">表示するメッセージ。</param>
        /// <param name="grid">入力の正しくないグリッド。</param>
        /// <param name="columnKey">列のキー（列の名前）。グリッドにない場合、列の位置は -1 になります。</param>
        public InadequateInputGridException(string message, BasicGrid grid, string columnKey)
            : this(message, grid, GetColumnIndex(grid, columnKey), GetActiveRowIndex(grid))
        {
        }

        /// <summary>
        /// メッセージ番号を指定して例外を初期化します。メッセージは {0} に列の見出し、{1} に行番号を埋めて表示されます。
        /// </summary>
        /// <param name="messageId">メッセージ番号。</param>
        /// <param name="grid">入力の正しくないグリッド。</param>
        /// <param name="column">列の位置（0 始まり）。</param>
        /// <param name="row">行の位置（0 始まり）。</param>
        public InadequateInputGridException(MessageID messageId, BasicGrid grid, int column, int row)
            : base(messageId.ToString())
        {
            this.Grid = grid;
            this.Column = column;
            this.Row = row;
            this.MessageID = messageId;
        }

        /// <summary>
        /// 入力の正しくないグリッドを取得します。
        /// </summary>
        public BasicGrid Grid { get; }

        /// <summary>
        /// 列の位置（0 始まり。特定の列がなければ -1）を取得します。
        /// </summary>
        public int Column { get; }

        /// <summary>
        /// 行の位置（0 始まり）を取得します。
        /// </summary>
        public int Row { get; }

        /// <summary>
        /// メッセージ番号を取得します。メッセージで初期化した場合は None です。
        /// </summary>
        public MessageID MessageID { get; }

        /// <summary>
        /// メッセージ番号で初期化したかを取得します。
        /// </summary>
        public bool HasMessageID
        {
            get { return this.MessageID != MessageID.None; }
        }

        /// <summary>
        /// 列のキーから列の位置を求めます。
        /// </summary>
        private static int GetColumnIndex(BasicGrid grid, string columnKey)
        {
            if (grid != null)
            {
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    if (string.Equals(column.Name, columnKey, StringComparison.OrdinalIgnoreCase))
                    {
                        return column.Index;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// グリッドのアクティブな行の位置を求めます。なければ先頭の行（0）です。
        /// </summary>
        private static int GetActiveRowIndex(BasicGrid grid)
        {
            DataGridViewCell cell = grid?.CurrentCell;
            return cell != null && cell.RowIndex >= 0 ? cell.RowIndex : 0;
        }
    }
}
