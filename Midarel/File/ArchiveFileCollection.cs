using VALRIVIA.Framework.Collections;

namespace Midarel.File
{
    /// <summary>
    /// アーカイブに書き込むエントリのコレクション
    /// </summary>
    public class ArchiveFileCollection : GenericCollection<ArchiveFileEntry>
    {
        /// <summary>コンストラクタ</summary>
        public ArchiveFileCollection()
            : base()
        {
        }
    }
}
