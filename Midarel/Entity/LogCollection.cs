using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// ログエンティティのコレクションクラス
    /// </summary>
    public class LogCollection : GenericCollection<LogEntity>
    {
        /// <summary>コンストラクタ</summary>
        public LogCollection()
            : base()
        {

        }
    }
}
