using System;

namespace Midarel.SFC
{
    /// <summary>
    /// グリッドの行操作のうち、今できるものの集合（グリッドの GridOperation イベントが通知し、メニュー項目の Tag が要求する）
    /// </summary>
    /// <remarks>
    /// 行操作はメニューの並びで「コピー・削除」「枝番コピー・挿入」「上へ移動」「下へ移動」の 4 組あり、各組が 1 ビットを持つ。
    /// 名前の付いた値は、ある組からメニューの最後までの組をすべて含む集合で、名前はそこから除いた組を表す
    /// （Copy はすべて、WithoutCopy はコピー・削除を除いたもの、… WithoutCopyAndInsertAndUp は下へ移動だけ）。
    /// メニュー項目の Tag にはその項目の組から始まる値を置き、項目は先頭の組（最も上位のビット）が集合に含まれるときに有効になる
    /// （ToolStripMenuItemExtensions.ChangeEnabled）。グリッドは、できない組のビットを Copy から落として通知する。
    /// </remarks>
    [Flags]
    public enum EnabledOperationType
    {
        /// <summary>
        /// できる行操作がない（アクティブな行がないなど）。
        /// </summary>
        None = 0,

        /// <summary>下へ移動（組のビット 0x1）</summary>
        WithoutCopyAndInsertAndUp = 0x1,

        /// <summary>上へ移動（組のビット 0x2）から後ろ：上へ移動・下へ移動</summary>
        WithoutCopyAndInsert = 0x3,

        /// <summary>枝番コピー・挿入（組のビット 0x4）から後ろ：枝番コピー・挿入・上へ移動・下へ移動</summary>
        WithoutCopy = 0x7,

        /// <summary>コピー・削除（組のビット 0x8）から後ろ：すべての行操作</summary>
        Copy = 0xF
    }
}
