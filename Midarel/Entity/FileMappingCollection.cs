/*
 * Maps input file paths to FileMappingEntity settings. SetFileMapping fills the collection from a
 * folder's files. GetFileMapping scans entries in order for the first whose Path ends the given
 * path's directory and whose pattern accepts the file name, caching compiled regexes per pattern.
 * Cloning copies each entry into a new collection.
 */
namespace Midarel.Entity
{
	using System;
	using System.IO;
	using System.Text.RegularExpressions;
	using System.Collections.Generic;

	public class FileMappingCollection : VALRIVIA.Framework.Collections.GenericCollection<FileMappingEntity>, ICloneable 
	{
		/// <summary>
		/// FileMappingCollection
		/// </summary>
		public FileMappingCollection() : base()
		{
		}

		/// <summary>
		/// 指定したファイルを登録します。
		/// </summary>
		/// <param name="folder"></param>
		public void SetFileMapping(string folder)
		{
			DirectoryInfo info = new DirectoryInfo(folder);
			// Only files directly in the folder are listed, and subfolders are not searched.
			FileInfo[] fromFiles = info.GetFiles("*.*");

            for (int i = 0; i < fromFiles.Length; i++)
            {
                FileInfo fileInfo = fromFiles[i];

				FileMappingEntity entity = new FileMappingEntity();
				entity.Path = fileInfo.FullName;

				//仮実装：ファイル名の1文字目により登録情報を判断
				if (string.Equals(Path.GetFileName(entity.Path).Substring(0, 1), "M", StringComparison.InvariantCultureIgnoreCase))
				{
					// This branch runs when the file name's first letter is M or m, so mar.csv
					// becomes Monthly and day.csv becomes Daily.
					entity.ReportType = ReportType.Monthly;
				}
				else
				{
					entity.ReportType = ReportType.Daily;
				}

				this.Add(entity);
            }
		}

		/// <summary>
		/// Regex cache shared by every GetFileMapping call, created on first use and keyed by
		/// SearchPattern, so each pattern is compiled once.
		/// </summary>
		Dictionary<string, Regex> regexes;

		/// <summary>
		/// 指定したパスに対応するファイルマッピング情報を取得します。
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public FileMappingEntity GetFileMapping(string path)
		{
			if (regexes == null) regexes = new Dictionary<string, Regex>();
			//最後の文字が'\'なら取り外す
			if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				// Dropping a trailing separator makes the last segment the file name, so C:\in\b\
				// is read as directory C:\in and name b.
				path = path.Substring(0, path.Length - 1);
			}
			
			FileMappingEntity result = null;

			foreach (FileMappingEntity item in this)
			{
				//登録したパスと一致するかを調査
				if (Path.GetDirectoryName(path).EndsWith(item.Path, StringComparison.InvariantCultureIgnoreCase))
				{
					//登録した拡張子（検索パターン）の条件判定
					if (string.Equals(item.SearchPattern, "*"))
					{
						// A SearchPattern of exactly * accepts any name without a regex. Any other
						// pattern is treated as a case-insensitive regular expression, not a
						// wildcard.
						result = item;
						break;
					}
					else
					{
						Regex regex = null;
						if (!regexes.TryGetValue(item.SearchPattern, out regex))
						{
							regex = new Regex(item.SearchPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
							regexes.Add(item.SearchPattern, regex);
						}

						if (regex.IsMatch(Path.GetFileName(path)))
						{
							result = item;
							break;
						}
					}
				}
			}
			// Stays null when no entry matches.
			return result;
		}
		
		#region ICloneable

		public FileMappingCollection Clone()
		{
		    return (FileMappingCollection)this.CloneableClone();
		}
		
		protected object CloneableClone()
		{
			FileMappingCollection clone = new FileMappingCollection();
			
			foreach(FileMappingEntity item in this)
			{
				clone.Add(item.Clone());
			}

			return clone;
		}

		object ICloneable.Clone()
		{
			return this.CloneableClone();
		}
		
		#endregion
	}
}
