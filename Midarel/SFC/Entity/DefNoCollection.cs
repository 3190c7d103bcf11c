using VALRIVIA.Framework.Collections;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 重複チェック用ヒストリーアイテムリスト
    /// </summary>
    public class DefNoCollection : GenericCollection<DefNoEntity>
    {
    }
}
