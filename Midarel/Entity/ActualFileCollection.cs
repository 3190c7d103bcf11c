using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// 機器上に実在するファイル（ActualFileEntity）のコレクションクラス
    /// </summary>
    public class ActualFileCollection : GenericCollection<ActualFileEntity>
    {
        /// <summary>コンストラクタ</summary>
        public ActualFileCollection()
            : base()
        {

        }
    }
}
