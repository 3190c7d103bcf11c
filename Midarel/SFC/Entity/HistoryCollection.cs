/*
 * Keeps a history of setting files, keyed by full path. AddFileHistory records or refreshes an
 * entry from the current settings and the file's timestamps. AddFolderHistory then records output
 * folders on an entry that must already exist, so it does nothing for a path AddFileHistory has
 * not recorded. Paths are compared with exact string equality.
 */
using System.Linq;
using VALRIVIA.Framework.Collections;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 履歴アイテムリスト
    /// </summary>
    public class HistoryCollection : GenericCollection<HistoryEntity>
    {
        /// <summary>
        /// 現在設定中の情報を履歴ファイルに保存する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="setting">設定情報</param>
        public void AddFileHistory(string filePath, Midarel.Entity.Settings setting)
        {
            var target = this.GetFileHistory(filePath);

            // An existing entry is removed and added again rather than duplicated. The same object
            // is reused, so its OutputPath list is kept.
            if (target != null)
            {
                // 追加済みのアイテムだとバージョン違いで上書く可能性もあって、すでにキャッシュされた情報がある場合削除する
                this.Remove(target);
            }
            else
            {
                target = new HistoryEntity();
            }

            target.Country = setting.CountryType;
            target.SystemType = setting.SystemType;
            target.ServerType = setting.ServerType;
            target.SystemModelNo = setting.SystemModelNo;
            target.FilePath = filePath;
            target.Created = System.IO.File.GetCreationTime(filePath);
            target.Updated = System.IO.File.GetLastWriteTime(filePath);

            this.Add(target);
        }

        /// <summary>
        /// 名前を付けて保存の際のファイル作成履歴を記録する。
        /// </summary>
        /// <param name="filePath">作成ファイルのパス。</param>
        /// <param name="folderPath">作成先のフォルダパス。</param>
        public void AddFolderHistory(string filePath, string folderPath)
        {
            // A null or empty filePath is ignored without any lookup.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            var target = this.GetFileHistory(filePath);

            if (target == null)
            {
                return;
            }

            // Moves folderPath to the front without duplicating it. For example, a list of B then
            // A, with A added, becomes A then B.
            if (!target.OutputPath.Contains(folderPath))
            {
                target.OutputPath.Insert(0, folderPath);
            }
            else
            {
                target.OutputPath.Remove(folderPath);
                target.OutputPath.Insert(0, folderPath);
            }
        }

        /// <summary>
        /// ファイル名から該当情報を抜き出し
        /// </summary>
        /// <param name="filePath">フルパス</param>
        /// <returns>履歴アイテム</returns>
        public HistoryEntity GetFileHistory(string filePath)
        {
            // Uses an exact, case-sensitive match and returns null when no entry has this path.
            return this.FirstOrDefault(x => x.FilePath == filePath);
        }
    }
}
