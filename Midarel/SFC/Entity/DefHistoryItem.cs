using System;

namespace Midarel.SFC.Entity
{
	/// <summary>
	/// One backup history entry, held as strings.
	/// </summary>
	public class DefHistoryItem
	{
		/// <summary>
		/// バックアップ日時
		/// </summary>
		public string BackupTime { get; set; }

		/// <summary>
		/// バックアップファイル名
		/// </summary>
		public string BackupFileName { get; set; }

		/// <summary>
		/// 変更内容
		/// </summary>
		public string Information { get; set; }

		/// <summary>
		/// 日時変換
		/// </summary>
		public void SetBackupTime(DateTime dateTime)
		{
			// Formats to minutes, like "20240105 1330". Seconds are dropped, so entries in the
			// same minute show the same time.
			BackupTime = dateTime.ToString("yyyyMMdd HHmm");
		}
	}
}
