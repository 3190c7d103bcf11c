using VALRIVIA.Framework.Attribute;

namespace Midarel.SFC
{
    /// <summary>
    /// 處理型態
    /// </summary>
    public enum ProcessTypes
    {
        /// <summary>找尋資料</summary>
        Found,
        /// <summary>產生備份資料</summary>
        Backup,
        /// <summary>刪除目標檔資料</summary>
        Delete,
        /// <summary>更新目標檔資料</summary>
        Update,
        /// <summary>產生還原資料</summary>
        Restore,
        /// <summary>找尋機密資料</summary>
        FoundSecret,
        /// <summary>確認機密與管理母機之間有無其他檔案</summary>
        CheckAdditionalFile,
        /// <summary>找尋機密與管理母機之間有無其他檔案</summary>
        FoundAdditionalFile,
        /// <summary>アップロードの前処理（既定のアップロード ファイルの順序）</summary>
        前処理,
        /// <summary>詳細設定保護モードのアップロード ファイルの順序</summary>
        詳細設定保護モード,
        /// <summary>追加ファイルを含むアップロード ファイルの順序</summary>
        追加アップロードリスト順序,
        /// <summary>追加できるファイル（例外あり）の順序</summary>
        例外あり追加リスト順序,
    }
}
