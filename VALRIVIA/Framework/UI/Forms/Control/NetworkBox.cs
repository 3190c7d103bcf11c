/*
 * Presents an IPv4 address as four borderless FieldTextBox children laid out in a row, with
 * separator dots painted in the gaps between them. The Text getter joins the four field texts, and
 * the setter, like a paste that contains a dot, goes through SetAddress. SetAddress filters each
 * part down to digits and sets the fields while _updating holds back the per-field handlers.
 * Typing flows through Field_KeyPress, which filters keys, then Field_TextChanged, which clamps
 * values, raises events and advances focus, and Field_Leave, which strips leading zeros. Focus
 * moves between fields by the arrow keys, Backspace, Tab and mouse clicks, while ApplyColors keeps
 * the field backgrounds in step with Enabled, ReadOnly and BackColor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// IPv4 アドレスを 4 つのフィールドで入力するコントロールです。
	/// Text はフィールドをピリオドでつないだアドレス ("192.168.0.1"、すべて空なら "...") を表します。
	/// </summary>
	[ToolboxBitmap(typeof(TextBox))]
	[DefaultEvent("FieldChanged")]
	[DefaultProperty("Text")]
	public class NetworkBox : UserControl, IControl {
		/// <summary>
		/// Four fields of at most three digits each; values typed above MaxFieldValue are clamped,
		/// and Separator both joins the fields in Text and is drawn between them.
		/// </summary>
		private const int FieldCount = 4;
		private const int MaxFieldLength = 3;
		private const int MaxFieldValue = 255;
		private const char Separator = '.';

		/// <summary>
		/// Stays null until the constructor fills it, so members reached before then check it and
		/// fall back to the base behaviour.
		/// </summary>
		private FieldTextBox[] _fields;
		private bool _allowInternalTab = false;
		private bool _autoHeight = true;
		private bool _readOnly = false;

		/// <summary>
		/// While Text is being set, the field events are held back and raised once all four fields
		/// hold the new address.
		/// </summary>
		private bool _updating = false;

		/// <summary>
		/// いずれかのフィールドの値が変更されたときに発生します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("いずれかのフィールドの値が変更されたときに発生します。")]
		public event NetworkBoxFieldChangedEventHandler FieldChanged;

		/// <summary>
		/// IPv4 アドレスを取得または設定します。
		/// 設定時は各フィールドに数字だけを最大 3 桁まで入れ、5 つ目以降の区切りは無視します。
		/// </summary>
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Bindable(true)]
		public override string Text {
			// All four fields are joined even when empty, so a cleared box reads "..." and fields
			// "192", "", "0", "" read "192..0.".
			get {
				if (this._fields == null) {
					return base.Text;
				}

				StringBuilder text = new StringBuilder();

				for (int i = 0; i < FieldCount; i++) {
					if (i > 0) {
						text.Append(Separator);
					}
					text.Append(this._fields[i].Text);
				}

				return text.ToString();
			}
			set {
				if (this._fields == null) {
					// Before the fields exist, the value is kept on the base control.
					base.Text = value;
					return;
				}

				this.SetAddress(value);
			}
		}

		/// <summary>
		/// Tab キーでフィールド間を移動するかどうかを取得または設定します。
		/// false の場合、Tab キーでコントロールの外へ移動します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("Tab キーでフィールド間を移動するかどうかを取得または設定します。")]
		[DefaultValue(false)]
		public bool AllowInternalTab {
			get {
				return this._allowInternalTab;
			}
			set {
				this._allowInternalTab = value;

				// Only the first field is a tab stop when Tab leaves the control, so tabbing into it
				// from either side lands on the first field.
				for (int i = 1; i < FieldCount; i++) {
					this._fields[i].TabStop = value;
				}
			}
		}

		/// <summary>
		/// コントロールの高さをフォントに合わせて自動で調整するかどうかを取得または設定します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("コントロールの高さをフォントに合わせて自動で調整するかどうかを取得または設定します。")]
		[DefaultValue(true)]
		public bool AutoHeight {
			get {
				return this._autoHeight;
			}
			set {
				this._autoHeight = value;

				// Turning AutoHeight on applies the font-based height at once; while it stays on,
				// SetBoundsCore replaces any other height.
				if (value) {
					this.Height = this.GetAutoHeight();
				}
			}
		}

		/// <summary>
		/// フィールドが読み取り専用かどうかを取得または設定します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("フィールドが読み取り専用かどうかを取得または設定します。")]
		[DefaultValue(false)]
		public bool ReadOnly {
			get {
				return this._readOnly;
			}
			set {
				this._readOnly = value;

				// Read-only fields still take focus and selection; only their background changes,
				// through ApplyColors.
				foreach (FieldTextBox box in this._fields) {
					box.ReadOnly = value;
				}

				this.ApplyColors();
			}
		}

		/// <summary>
		/// NetworkBox クラスの新しいインスタンスを初期化します。
		/// </summary>
		public NetworkBox() {

			// ResizeRedraw repaints the separator dots on every resize, since OnLayout moves the
			// fields and the gaps with them.
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			this._fields = new FieldTextBox[FieldCount];

			// Layout is suspended while the fields are created and the size is set, and it is
			// resumed without forcing an immediate pass.
			this.SuspendLayout();

			for (int i = 0; i < FieldCount; i++) {

				// Each field knows its owner and its index; navigation, events and paste handling
				// use both.
				FieldTextBox field = new FieldTextBox(this, i);

				field.Name = string.Format("Field{0}", i);
				field.BorderStyle = BorderStyle.None;
				field.TextAlign = HorizontalAlignment.Center;
				field.MaxLength = MaxFieldLength;
				// With the input method off, characters arrive as single key presses that
				// Field_KeyPress can filter.
				field.ImeMode = ImeMode.Disable;
				field.TabIndex = i;
				// Only the first field is a tab stop, which matches the default AllowInternalTab
				// of false.
				field.TabStop = (i == 0);
				field.KeyDown += new KeyEventHandler(this.Field_KeyDown);
				field.KeyUp += new KeyEventHandler(this.Field_KeyUp);
				field.KeyPress += new KeyPressEventHandler(this.Field_KeyPress);
				field.TextChanged += new EventHandler(this.Field_TextChanged);
				field.Leave += new EventHandler(this.Field_Leave);

				this._fields[i] = field;
			}

			this.Controls.AddRange(this._fields);

			// Setting BackColor raises OnBackColorChanged, which now finds _fields set and colours
			// all four fields.
			this.BackColor = SystemColors.Window;
			this.BorderStyle = BorderStyle.Fixed3D;
			this.Cursor = Cursors.IBeam;
			this.Size = new Size(128, this.GetAutoHeight());

			this.ResumeLayout(false);
		}

		/// <summary>
		/// FieldChanged イベントを発生させます。
		/// </summary>
		protected virtual void OnFieldChanged(NetworkBoxFieldChangedEventArgs e) {
			// The delegate is copied to a local, so the null check and the call see the same set
			// of handlers.
			NetworkBoxFieldChangedEventHandler handler = this.FieldChanged;

			if (handler != null) {
				handler(this, e);
			}
		}

		/// <summary>
		/// 指定したフィールドにフォーカスを移します。
		/// </summary>
		/// <param name="index">フィールドの位置 (0～3)</param>
		/// <param name="selectAll">true の場合は全体を選択し、false の場合は caretAtEnd に従ってキャレットを置きます</param>
		/// <param name="caretAtEnd">キャレットを末尾に置く場合は true、先頭に置く場合は false</param>
		private void FocusField(int index, bool selectAll, bool caretAtEnd) {

			FieldTextBox field = this._fields[index];

			field.Focus();

			if (selectAll) {
				field.SelectAll();
			}
			else {
				// Without selectAll, the caret goes to the end (caretAtEnd) or to the start, with
				// nothing selected.
				field.Select(caretAtEnd ? field.TextLength : 0, 0);
			}
		}

		/// <summary>
		/// フォーカスのあるフィールドの位置を返します。ない場合は -1 です。
		/// </summary>
		private int GetFocusedFieldIndex() {
			for (int i = 0; i < FieldCount; i++) {
				if (this._fields[i].Focused) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// アドレスを各フィールドに設定し、変更されたフィールドについてイベントを発生させます。
		/// </summary>
		private void SetAddress(string address) {

			// A null address gives one empty part, and parts past the fourth are ignored:
			// "10.0.0.1.5" fills 10, 0, 0, 1, while "10.0" fills 10, 0, "", "".
			string[] parts = (address ?? string.Empty).Split(Separator);
			bool[] changed = new bool[FieldCount];
			bool anyChanged = false;

			// _updating makes Field_TextChanged return early; the finally block clears it even if
			// setting a field throws.
			this._updating = true;

			try {
				for (int i = 0; i < FieldCount; i++) {

					string part = (i < parts.Length) ? ToFieldText(parts[i]) : string.Empty;

					// Only fields whose text differs are written, so setting the same address
					// again raises no events.
					if (this._fields[i].Text != part) {
						this._fields[i].Text = part;
						changed[i] = true;
						anyChanged = true;
					}
				}
			}
			finally {
				this._updating = false;
			}

			// TextChanged is raised once for the whole address, then FieldChanged once for each
			// changed field, in index order.
			if (anyChanged) {
				this.OnTextChanged(EventArgs.Empty);

				for (int i = 0; i < FieldCount; i++) {
					if (changed[i]) {
						this.OnFieldChanged(new NetworkBoxFieldChangedEventArgs(i));
					}
				}
			}
		}

		/// <summary>
		/// 文字列から数字だけを取り出し、フィールドに入る桁数 (3 桁) までにします。
		/// </summary>
		private static string ToFieldText(string text) {

			// Non-digits are dropped and reading stops at three digits, so "a1b2c34" becomes
			// "123".
			StringBuilder digits = new StringBuilder();

			foreach (char c in text) {
				if (c >= '0' && c <= '9') {
					digits.Append(c);

					if (digits.Length == MaxFieldLength) {
						break;
					}
				}
			}

			return digits.ToString();
		}

		/// <summary>
		/// フィールドに貼り付けます。ピリオドを含む文字列はアドレス全体として設定します。
		/// </summary>
		private void PasteIntoField(FieldTextBox field, string text) {

			text = (text ?? string.Empty).Trim();

			// Text containing a dot replaces all four fields, whatever the selection, and leaves
			// the caret at the end of the last field.
			if (text.IndexOf(Separator) >= 0) {
				this.SetAddress(text);
				this.FocusField(FieldCount - 1, false, true);
				return;
			}

			string digits = ToFieldText(text);
			// The room is what remains after the selection is replaced: a field holding "12" with
			// no selection has room 1, so pasting "345" inserts "3".
			int room = MaxFieldLength - (field.TextLength - field.SelectionLength);

			if (digits.Length > room) {
				digits = digits.Substring(0, Math.Max(0, room));
			}

			// Setting SelectedText raises TextChanged, so the result is still clamped to 255 and
			// may advance focus.
			field.SelectedText = digits;
		}

		/// <summary>
		/// 現在のフォントと境界線スタイルに合う高さを返します。
		/// </summary>
		private int GetAutoHeight() {
			// Same rule as a TextBox: the font height plus, with a border, four border widths and
			// three pixels of padding (19 for a 12-pixel font with Fixed3D).
			int height = this.FontHeight;

			if (this.BorderStyle != BorderStyle.None) {
				height += SystemInformation.BorderSize.Height * 4 + 3;
			}

			return height;
		}

		/// <summary>
		/// 有効・読み取り専用の状態に応じた背景色を各部に適用します。
		/// </summary>
		private void ApplyColors() {

			// Every field gets the same colour as the control background, so the borderless fields
			// blend into it.
			Color back = this.GetEffectiveBackColor();

			foreach (FieldTextBox field in this._fields) {
				field.BackColor = back;
			}

			this.Invalidate();
		}

		/// <summary>
		/// 表示に使う背景色を返します。無効または読み取り専用の間は SystemColors.Control です。
		/// </summary>
		private Color GetEffectiveBackColor() {
			// Disabled or read-only uses SystemColors.Control, whatever BackColor is.
			if (!this.Enabled || this._readOnly) {
				return SystemColors.Control;
			}
			return this.BackColor;
		}

		/// <summary>
		/// 高さの自動調整が有効な場合、高さをフォントに合わせます。
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
			// During base construction _fields is still null, and the requested height is used as
			// given.
			if (this._autoHeight && this._fields != null) {
				height = this.GetAutoHeight();
			}
			base.SetBoundsCore(x, y, width, height, specified);
		}

		/// <summary>
		/// フィールドを等幅に並べ、間に区切りの幅を空けます。
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e) {

			base.OnLayout(e);

			if (this._fields == null) {
				return;
			}

			// Example: an area 100 wide with a separator width of 6 leaves 82 pixels for the
			// fields, so fieldWidth is 20, extra is 2, and the widths are 21, 21, 20 and 20.
			Rectangle area = this.DisplayRectangle;
			int separatorWidth = this.GetSeparatorWidth();
			int fieldHeight = this.FontHeight;
			// The floor of FieldCount keeps each field at least one pixel wide in a very narrow
			// control.
			int fieldsWidth = Math.Max(FieldCount, area.Width - separatorWidth * (FieldCount - 1));
			int fieldWidth = fieldsWidth / FieldCount;
			int extra = fieldsWidth - fieldWidth * FieldCount;
			// Fields are one font height tall and centred vertically, never starting above the
			// display area.
			int top = area.Top + Math.Max(0, (area.Height - fieldHeight) / 2);
			int x = area.Left;

			for (int i = 0; i < FieldCount; i++) {
				// The pixels left over from the division go one each to the leftmost fields.
				int width = fieldWidth + ((i < extra) ? 1 : 0);
				this._fields[i].SetBounds(x, top, width, fieldHeight);
				x += width + separatorWidth;
			}

			// Redraws so the separator dots follow the new gaps.
			this.Invalidate();
		}

		/// <summary>
		/// 区切り文字を描く幅を返します。
		/// </summary>
		private int GetSeparatorWidth() {
			Size size = TextRenderer.MeasureText(Separator.ToString(), this.Font, Size.Empty, TextFormatFlags.NoPadding);
			// The dot's measured width plus two pixels, but never less than 4.
			return Math.Max(4, size.Width + 2);
		}

		/// <summary>
		/// 無効・読み取り専用の間は背景を SystemColors.Control で塗ります。
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {
			// The fill is done here because the base background would use BackColor rather than
			// the effective colour.
			if (!this.Enabled || this._readOnly) {
				using (SolidBrush brush = new SolidBrush(this.GetEffectiveBackColor())) {
					e.Graphics.FillRectangle(brush, this.ClientRectangle);
				}
				return;
			}
			base.OnPaintBackground(e);
		}

		/// <summary>
		/// フィールドの間に区切り文字を描きます。
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {

			base.OnPaint(e);

			// Separators turn grey while the control is disabled but keep ForeColor while it is
			// read-only.
			Color color = this.Enabled ? this.ForeColor : SystemColors.GrayText;

			for (int i = 0; i < FieldCount - 1; i++) {

				Rectangle left = this._fields[i].Bounds;
				Rectangle right = this._fields[i + 1].Bounds;
				// Each dot is centred in the gap between one field's right edge and the next
				// field's left edge, aligned with the field tops.
				Rectangle gap = new Rectangle(left.Right, left.Top, right.Left - left.Right, left.Height);

				TextRenderer.DrawText(e.Graphics, Separator.ToString(), this.Font, gap, color,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.NoPadding | TextFormatFlags.SingleLine);
			}
		}

		/// <summary>
		/// 背景色の変更をフィールドに反映します。
		/// </summary>
		protected override void OnBackColorChanged(EventArgs e) {
			base.OnBackColorChanged(e);
			// This can run before the constructor has created the fields.
			if (this._fields != null) {
				this.ApplyColors();
			}
		}

		/// <summary>
		/// 有効状態の変更を配色に反映します。
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			this.ApplyColors();
		}

		/// <summary>
		/// フォントの変更を高さと配置に反映します。
		/// </summary>
		protected override void OnFontChanged(EventArgs e) {
			base.OnFontChanged(e);
			if (this._autoHeight) {
				this.Height = this.GetAutoHeight();
			}
			this.PerformLayout();
		}

		/// <summary>
		/// コントロール自体がフォーカスを受け取った場合は、最初のフィールドにフォーカスを移します。
		/// </summary>
		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus(e);
			// Focus that lands on the container itself is passed to the first field with all of
			// its text selected.
			if (this.GetFocusedFieldIndex() < 0) {
				this.FocusField(0, true, false);
			}
		}

		/// <summary>
		/// フィールドの外 (区切りや余白) がクリックされた場合は、最も近いフィールドにフォーカスを移します。
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) {

			base.OnMouseDown(e);

			// Distance is measured horizontally only and is 0 inside a field; because the
			// comparison is strict, a tie goes to the lower index.
			int nearest = 0;
			int distance = int.MaxValue;

			for (int i = 0; i < FieldCount; i++) {
				Rectangle bounds = this._fields[i].Bounds;
				int d = (e.X < bounds.Left) ? bounds.Left - e.X : (e.X > bounds.Right) ? e.X - bounds.Right : 0;
				if (d < distance) {
					distance = d;
					nearest = i;
				}
			}

			// The caret goes to the end when the click lies right of the field's left edge, as in
			// a click in the gap after it, and to the start otherwise.
			this.FocusField(nearest, false, e.X > this._fields[nearest].Bounds.Left);
		}

		/// <summary>
		/// Tab キーの移動を AllowInternalTab に従って処理します。
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData) {

			// Only plain Tab or Shift+Tab is handled here; Shift reverses the direction, and Ctrl
			// or Alt combinations go to the base class.
			if ((keyData & Keys.KeyCode) == Keys.Tab && (keyData & (Keys.Control | Keys.Alt)) == Keys.None) {

				bool forward = (keyData & Keys.Shift) == Keys.None;
				int index = this.GetFocusedFieldIndex();

				// From the first or last field, or with AllowInternalTab off, Tab falls through to
				// leaving the control.
				if (this._allowInternalTab && index >= 0) {
					int next = forward ? index + 1 : index - 1;
					if (next >= 0 && next < FieldCount) {
						this.FocusField(next, true, false);
						return true;
					}
				}

				// When no outer target is found, the base class handles the key.
				if (this.SelectOutside(forward)) {
					return true;
				}
			}

			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// このコントロールの次 (または前) のタブ位置にあるコントロールを選択します。
		/// </summary>
		private bool SelectOutside(bool forward) {

			System.Windows.Forms.Control root = this;

			while (root.Parent != null) {
				root = root.Parent;
			}

			// A box with no parent has nowhere outside itself to move.
			if (root == this) {
				return false;
			}

			// Searching forward starts after the last field, so it does not step into this
			// control's own fields; searching backward starts at this control itself.
			System.Windows.Forms.Control start = forward ? this._fields[FieldCount - 1] : this;

			// Searches all nested controls for tab stops and wraps around at the end of the tab
			// order.
			return root.SelectNextControl(start, forward, true, true, true);
		}

		/// <summary>
		/// フィールドのキー押下をこのコントロールの KeyDown として通知し、矢印キーと BackSpace でフィールド間を移動します。
		/// </summary>
		private void Field_KeyDown(object sender, KeyEventArgs e) {

			// Raises the container's KeyDown first; a handler that sets Handled stops the field
			// navigation below.
			this.OnKeyDown(e);

			if (e.Handled) {
				return;
			}

			FieldTextBox field = (FieldTextBox)sender;
			// Both positions require an empty selection, so a key that would only collapse a
			// selection stays inside the field.
			bool atStart = field.SelectionStart == 0 && field.SelectionLength == 0;
			bool atEnd = field.SelectionStart == field.TextLength && field.SelectionLength == 0;

			switch (e.KeyCode) {
				case Keys.Left:
				case Keys.Back:
					// Shift is excluded so that Shift+Left still extends the selection inside the
					// field.
					if (atStart && field.Index > 0 && !e.Shift) {
						this.FocusField(field.Index - 1, false, true);
						e.Handled = true;
						// Ends the key here, so no Backspace character follows after focus has
						// moved.
						e.SuppressKeyPress = true;
					}
					break;
				case Keys.Right:
					if (atEnd && field.Index < FieldCount - 1 && !e.Shift) {
						this.FocusField(field.Index + 1, false, false);
						e.Handled = true;
					}
					break;
			}
		}

		/// <summary>
		/// フィールドのキー解放をこのコントロールの KeyUp として通知します。
		/// </summary>
		private void Field_KeyUp(object sender, KeyEventArgs e) {
			this.OnKeyUp(e);
		}

		/// <summary>
		/// 数字以外の入力を拒否し、ピリオドまたは空白で次のフィールドへ移動します。
		/// </summary>
		private void Field_KeyPress(object sender, KeyPressEventArgs e) {

			// Control characters such as Backspace pass through to the field.
			if (char.IsControl(e.KeyChar)) {
				return;
			}

			FieldTextBox field = (FieldTextBox)sender;

			if (e.KeyChar == Separator || e.KeyChar == ' ') {
				e.Handled = true;
				// A dot or a space is always swallowed, but it advances only from a non-empty
				// field with no selection that is not the last.
				if (field.TextLength > 0 && field.SelectionLength == 0 && field.Index < FieldCount - 1) {
					this.FocusField(field.Index + 1, true, false);
				}
				return;
			}

			// Any other non-digit is rejected, so only 0 to 9 reach the text.
			if (e.KeyChar < '0' || e.KeyChar > '9') {
				e.Handled = true;
			}
		}

		/// <summary>
		/// フィールドの変更を通知します。255 を超える値は 255 にし、3 桁入力されたら次のフィールドへ移動します。
		/// </summary>
		private void Field_TextChanged(object sender, EventArgs e) {

			// During SetAddress, the events are raised once after all the fields are set.
			if (this._updating) {
				return;
			}

			FieldTextBox field = (FieldTextBox)sender;
			int value;

			// Example: typing "300" becomes "255", left selected so the next digit replaces it.
			if (field.TextLength > 0 && int.TryParse(field.Text, out value) && value > MaxFieldValue) {
				// Setting the text raises this handler again, which reports the change.
				field.Text = MaxFieldValue.ToString();
				field.SelectAll();
				return;
			}

			this.OnTextChanged(EventArgs.Empty);
			this.OnFieldChanged(new NetworkBoxFieldChangedEventArgs(field.Index));

			// Advances only after typing the third digit at the end of a focused field, as in "19"
			// followed by "2".
			if (field.Focused && field.TextLength == MaxFieldLength && field.SelectionStart == MaxFieldLength && field.Index < FieldCount - 1) {
				this.FocusField(field.Index + 1, true, false);
			}
		}

		/// <summary>
		/// フィールドを離れるときに先頭の 0 を取り除きます ("010" は "10")。
		/// </summary>
		private void Field_Leave(object sender, EventArgs e) {

			FieldTextBox field = (FieldTextBox)sender;
			int value;

			// IPAddress.Parse reads a part with a leading zero as octal, so it is normalized.
			if (field.TextLength > 1 && int.TryParse(field.Text, out value)) {
				// "010" becomes "10" and "000" becomes "0"; single characters are left as they
				// are.
				string normalized = value.ToString();
				if (normalized != field.Text) {
					field.Text = normalized;
				}
			}
		}

		/// <summary>
		/// アドレスの 1 つのフィールドを表すテキストボックスです。
		/// </summary>
		private class FieldTextBox : TextBox {
			private const int WM_PASTE = 0x0302;

			private NetworkBox _owner;
			private int _index;

			/// <summary>
			/// フィールドの位置 (0～3) を取得します。
			/// </summary>
			public int Index {
				get {
					return this._index;
				}
			}

			/// <summary>
			/// 所有する NetworkBox と位置を指定して FieldTextBox クラスの新しいインスタンスを初期化します。
			/// </summary>
			public FieldTextBox(NetworkBox owner, int index) {
				this._owner = owner;
				this._index = index;
			}

			/// <summary>
			/// 貼り付けを NetworkBox に任せます。
			/// </summary>
			protected override void WndProc(ref Message m) {
				// Unless read-only, every paste goes to the owner; clipboard content that is not
				// text pastes an empty string.
				if (m.Msg == WM_PASTE && !this.ReadOnly) {
					this._owner.PasteIntoField(this, Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty);
					return;
				}
				base.WndProc(ref m);
			}
		}
	}
}
