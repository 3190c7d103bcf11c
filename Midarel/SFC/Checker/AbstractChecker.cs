/*
 * Base for checking the rows of a grid view. InputCheck commits the edit and collects the visible
 * rows whose Tag holds a TItem. It then checks each visible, editable cell for exclusion
 * characters and undefined enum values, and passes the same rows to the derived CheckRows. Derived
 * classes use IsShown, CheckRange, CheckDuplicate, HasExclusionCharacter and the two Fail
 * overloads. All of these report the first bad cell by throwing InadequateInputGridException with
 * the grid, column index and row index. Messages come from a resource that is loaded on first use,
 * once per closed generic type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Manager;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.Serialization;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.Checker
{
    /// <summary>
    /// グリッド ビューの行（設定のエンティティ）の入力を検査するクラスの基底クラスです。
    /// </summary>
    /// <remarks>
    /// <see cref="InputCheck"/> は、編集中のセルを確定してから、表示されている行のセルを共通の規則
    /// （文字列に除外文字がないこと、列挙型の値が定義された値であること）で検査し、続けてクラスごとの規則（<see cref="CheckRows"/>）で検査します。
    /// 最初に見つけた正しくないセルを、グリッド、列、行を持つ <see cref="InadequateInputGridException"/> で知らせます。
    /// 規則は表示されている列の値にだけ当てはめます（隠れている列の値は利用者が直せないため）。
    /// </remarks>
    /// <typeparam name="TView">検査するグリッド ビューの型。</typeparam>
    /// <typeparam name="TItem">行が表す要素の型。</typeparam>
    public abstract class AbstractChecker<TView, TItem>
        where TView : AbstractGridView
        where TItem : class
    {
        #region Constants

        /// <summary>
        /// 「{0}に使用できない文字が含まれています。」のメッセージ番号
        /// </summary>
        protected const MessageID ExclusionCharacterMessageID = (MessageID)208;

        /// <summary>
        /// 「{0}が入力されていません。」のメッセージ番号
        /// </summary>
        protected const MessageID RequiredMessageID = (MessageID)238;

        #endregion

        #region Fields

        /// <summary>
        /// メッセージ リソース（最初に使うときに現在の言語のものを読み込む）
        /// </summary>
        private static readonly Lazy<MessageManager> Messages = new Lazy<MessageManager>(ReadMessages);

        /// <summary>
        /// 設定の機種の既定値（最初に使うときに求める）
        /// </summary>
        private SystemModelDefault _systemDefault;

        #endregion

        #region Constructor

        /// <summary>
        /// 検査するグリッド ビューと設定を指定して初期化します。
        /// </summary>
        /// <param name="view">検査するグリッド ビュー。</param>
        /// <param name="settings">設定。</param>
        protected AbstractChecker(TView view, Settings settings)
        {
            // Both arguments are required and null throws at once, so the other members can use
            // View and Settings without checks.
            this.View = view ?? throw new ArgumentNullException(nameof(view));
            this.Settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        #endregion

        #region Properties

        /// <summary>
        /// 検査するグリッド ビューを取得します。
        /// </summary>
        protected TView View { get; }

        /// <summary>
        /// 設定を取得します。
        /// </summary>
        protected Settings Settings { get; }

        /// <summary>
        /// 検査するグリッドを取得します。
        /// </summary>
        protected BasicGrid Grid
        {
            get { return this.View.Grid; }
        }

        /// <summary>
        /// 設定の機種の既定値を取得します。機種が見つからない場合は null です。
        /// </summary>
        protected SystemModelDefault SystemDefault
        {
            get
            {
                // Only a non-null result is cached; when no model matches, each access asks
                // SystemModelDefaultManager again.
                if (this._systemDefault == null)
                {
                    this._systemDefault = new SystemModelDefaultManager().GetSystemModelDefault(this.Settings, false);
                }

                return this._systemDefault;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// グリッドの入力を検査します。
        /// </summary>
        /// <exception cref="InadequateInputGridException">正しくない入力があった場合。</exception>
        public void InputCheck()
        {
            this.View.ValidateEditMode();

            // The list is built once and the same positions go to CheckRows, so row numbers in
            // every report are grid row indexes.
            var rows = this.GetRows();
            foreach (var row in rows)
            {
                // Cell rules run for all rows before any class rule. A bad character in the last
                // row is therefore reported before a rule failure in the first row.
                this.CheckCells(row.Key);
            }

            this.CheckRows(rows);
        }

        /// <summary>
        /// クラスごとの規則で行を検査します。
        /// </summary>
        /// <param name="rows">表示されている行の位置と要素（行の順）。</param>
        protected abstract void CheckRows(IList<KeyValuePair<int, TItem>> rows);

        /// <summary>
        /// 列が表示されているかを判定します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>グリッドにあって表示されている場合は true。</returns>
        protected bool IsShown(string key)
        {
            var column = this.FindColumn(key);
            // A column missing from the grid counts as hidden, so the rules that use IsShown skip
            // it.
            return column != null && column.Visible;
        }

        /// <summary>
        /// 列の見出しを取得します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>見出し。列がなければキー。</returns>
        protected string GetCaption(string key)
        {
            var column = this.FindColumn(key);
            // Falls back to the key when the column is missing or has no header text.
            return column != null && !string.IsNullOrEmpty(column.HeaderText) ? column.HeaderText : key;
        }

        /// <summary>
        /// セルの入力が正しくないことを、列の見出しを埋めるメッセージで知らせます。
        /// </summary>
        /// <param name="messageId">メッセージ番号（{0} に列の見出し、{1} に行の位置が入る）。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="row">行の位置。</param>
        /// <exception cref="InadequateInputGridException">常に投げます。</exception>
        protected void Fail(MessageID messageId, string key, int row)
        {
            var column = this.FindColumn(key);
            if (column == null)
            {
                // Without a column, the message is formatted here with the key in {0} and the row
                // in {1}, and column index -1 is passed.
                throw new InadequateInputGridException(GetMessage(messageId, key, row), this.Grid, -1, row);
            }

            // With a column, the message number itself is passed along with the column index.
            throw new InadequateInputGridException(messageId, this.Grid, column.Index, row);
        }

        /// <summary>
        /// セルの入力が正しくないことを、組み立てたメッセージで知らせます。
        /// </summary>
        /// <param name="message">メッセージ。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="row">行の位置。</param>
        /// <exception cref="InadequateInputGridException">常に投げます。</exception>
        protected void Fail(string message, string key, int row)
        {
            var column = this.FindColumn(key);
            // The column index is -1 when the key matches no column.
            throw new InadequateInputGridException(message, this.Grid, column != null ? column.Index : -1, row);
        }

        /// <summary>
        /// 表示されている列の値が範囲外なら知らせます。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <param name="row">行の位置。</param>
        /// <param name="value">値。</param>
        /// <param name="minimum">最小値。</param>
        /// <param name="maximum">最大値。</param>
        /// <param name="messageId">範囲外のときのメッセージ番号。</param>
        protected void CheckRange(string key, int row, double value, double minimum, double maximum, MessageID messageId = MessageID.M1805)
        {
            // Both bounds are inclusive, and a hidden or missing column is never checked. Example:
            // value 0 on a visible column with range 1–254 fails, with M1805 unless another
            // message is given.
            if (this.IsShown(key) && (value < minimum || maximum < value))
            {
                this.Fail(messageId, key, row);
            }
        }

        /// <summary>
        /// 表示されている列で、同じ値（キーを選ぶ関数の値）を持つ 2 つ目の行を知らせます。キーが null の行は比べません。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <param name="rows">比べる行。</param>
        /// <param name="selector">行の要素から比べる値を選ぶ関数。</param>
        protected void CheckDuplicate(string key, IEnumerable<KeyValuePair<int, TItem>> rows, Func<TItem, object> selector)
        {
            if (!this.IsShown(key))
            {
                return;
            }

            // Values are compared with their own Equals and GetHashCode, so boxed numbers and
            // strings compare by value, and strings compare case-sensitively.
            var seen = new HashSet<object>();
            foreach (var row in rows)
            {
                var value = selector(row.Value);
                // Add returns false for a repeat. Example: values 5, 7, 5 on rows 0, 2, 4 report
                // row 4, the second occurrence, not row 0.
                if (value != null && !seen.Add(value))
                {
                    this.Fail(MessageID.M1841, key, row.Key);
                }
            }
        }

        /// <summary>
        /// 文字列に、機種の除外文字やシステムが使えない制御文字が含まれているかを判定します。
        /// </summary>
        /// <param name="value">文字列。</param>
        /// <returns>含まれている場合は true。</returns>
        protected bool HasExclusionCharacter(string value)
        {
            // With no system default or no ExclusionString, an empty exclusion list is passed, and
            // StringUtility still applies its rules for the system type.
            var exclusion = this.SystemDefault != null ? this.SystemDefault.ExclusionString : string.Empty;
            return StringUtility.HasExclusionCharacter(exclusion ?? string.Empty, value, this.Settings.SystemType);
        }

        /// <summary>
        /// メッセージを取得します。引数がある場合は書式に埋め込みます。
        /// </summary>
        /// <param name="messageId">メッセージ番号。</param>
        /// <param name="args">書式に埋め込む値。</param>
        /// <returns>メッセージ。</returns>
        protected static string GetMessage(MessageID messageId, params object[] args)
        {
            // MessageID is cast to int for the MessageManager lookup, and the first access to
            // Messages.Value loads the resource.
            return args == null || args.Length == 0
                ? Messages.Value.GetMessage((int)messageId)
                : Messages.Value.GetMessage((int)messageId, args);
        }

        /// <summary>
        /// 表示されている、編集できるセルを共通の規則で検査します。
        /// </summary>
        /// <param name="row">行の位置。</param>
        private void CheckCells(int row)
        {
            // The grid is used as a DataGridView, and row is a grid row index taken from GetRows.
            var gridRow = ((DataGridView)this.Grid).Rows[row];
            foreach (DataGridViewColumn column in this.Grid.Columns)
            {
                var cell = gridRow.Cells[column.Index];
                // Hidden and read-only cells are skipped because the user could not correct them.
                if (!column.Visible || cell.ReadOnly)
                {
                    continue;
                }

                // Exclusion characters are checked before enum values, so a string cell always
                // reports ExclusionCharacterMessageID.
                if (cell.Value is string text && this.HasExclusionCharacter(text))
                {
                    throw new InadequateInputGridException(ExclusionCharacterMessageID, this.Grid, column.Index, row);
                }

                // Flags enums are skipped because combined values such as 1|2 need not be declared
                // names, and Enum.IsDefined would reject them. For any other enum, a value cast
                // from an undeclared number, such as 99, fails.
                if (cell.Value is Enum value && !value.GetType().IsDefined(typeof(FlagsAttribute), false) && !Enum.IsDefined(value.GetType(), value))
                {
                    throw new InadequateInputGridException(MessageID.M1805, this.Grid, column.Index, row);
                }
            }
        }

        /// <summary>
        /// 表示されている行の位置と要素を、行の順に取得します。
        /// </summary>
        /// <returns>行の位置と要素。</returns>
        private IList<KeyValuePair<int, TItem>> GetRows()
        {
            // Hidden rows and rows whose Tag is not a TItem, such as the new-row placeholder with
            // no Tag, are left out. The key is the grid index r.Index, not the position in the
            // list.
            return ((DataGridView)this.Grid).Rows.Cast<DataGridViewRow>()
                .Where(r => r.Visible && r.Tag is TItem)
                .Select(r => new KeyValuePair<int, TItem>(r.Index, (TItem)r.Tag))
                .ToList();
        }

        /// <summary>
        /// キー（大文字と小文字は区別しない）で列を探します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>列。なければ null。</returns>
        private DataGridViewColumn FindColumn(string key)
        {
            // Returns the first column whose Name, not its header text, matches the key regardless
            // of case.
            return this.Grid.Columns.Cast<DataGridViewColumn>()
                .FirstOrDefault(c => string.Equals(c.Name, key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 現在の言語のメッセージ リソース（構成ファイルのキー Message）を読み込みます。
        /// </summary>
        /// <returns>メッセージ管理。</returns>
        private static MessageManager ReadMessages()
        {
            var path = AppUtility.GetLocalizedPath("Message");
            // A missing Message key gives an empty resource instead of an exception, unlike
            // BaseWindow.
            var resource = path != null ? new XmlFileSerializer<ResourceCollection>().Deserialize(path) : new ResourceCollection();
            // The Lazy wrapper in its default mode runs ReadMessages once per closed generic type,
            // even when several threads ask at the same time.
            return new MessageManager { Resource = resource };
        }

        #endregion
    }
}
