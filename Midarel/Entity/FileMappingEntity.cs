/*
 * Describes one file mapping: a path, a name, a report type, a file operation, a search pattern
 * and a memo, all defaulting to empty strings or None. Ordering uses Path, Name, SearchPattern and
 * ReportType, while equality and hashing use all six values, so two entries can order as equal yet
 * not be Equal. The overloaded == and != route through Equals.
 */
namespace Midarel.Entity
{
	using System;
	using System.IO;
	using VALRIVIA.Framework;
	using System.ComponentModel;

	public class FileMappingEntity : AbstractEntity, IComparable, IComparable<FileMappingEntity>, IEquatable<FileMappingEntity>
	{
		private string _path;
		/// <summary>
		/// 入力ファイル絶対パス(ファイル種別MapID)
		/// </summary>
		[DefaultValue("")]
		public string Path
		{
			get { return _path; }
			set { _path = value; }
		}

		private string _name;

		/// <summary>
		/// ファイル名
		/// </summary>
		[DefaultValue("")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private ReportType _reportType;
		/// <summary>
		/// データ種別
		/// </summary>
		[DefaultValue(0)]
		public ReportType ReportType
		{
			get { return _reportType; }
			set { _reportType = value; }
		}

		private FileOperation _fileOparation;
		/// <summary>
		/// ファイル操作
		/// </summary>
		[DefaultValue(0)]
		public FileOperation FileOperation
		{
			get { return _fileOparation; }
			set { _fileOparation = value; }
		}

		private string _searchPattern;
		/// <summary>
		/// ファイル種別
		/// </summary>
		[DefaultValue("")]
		public string SearchPattern
		{
			get { return _searchPattern; }
			set { _searchPattern = value; }
		}

		private string _memo;
		/// <summary>
		/// 説明
		/// </summary>
		[DefaultValue("")]
		public string Memo
		{
			get { return _memo; }
			set { _memo = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FileMappingEntity()
		{
			_path = string.Empty;
			_name = string.Empty;
			_reportType = ReportType.None;
			_fileOparation = FileOperation.None;
			_searchPattern = string.Empty;
			_memo = string.Empty;
		}

		#region ICloneable

		/// <summary>
		/// FileMappingEntity型インスタンスのシャローコピーを生成します。
		/// </summary>
		/// <returns>(必ずFileMappingEntity型です。)</returns>
		public new FileMappingEntity Clone()
		{
			// Hides the inherited Clone and casts the result of AbstractEntity's ShallowClone, so
			// the result is a shallow copy of this entity.
			return (FileMappingEntity)this.ShallowClone();
		}

		#endregion

		#region IComparable

		/// <summary>
		/// 指定したオブジェクトと比較して、並べ替え順序における現在のインスタンスの位置を示す値を返します。
		/// </summary>
		/// <param name="obj">比較するオブジェクト参照</param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			// Anything that is not a FileMappingEntity, null included, throws ArgumentException.
			if (obj is FileMappingEntity == false)
			{
				throw new ArgumentException("obj");
			}
			return this.CompareTo((FileMappingEntity)obj);
		}
		/// <summary>
		/// 指定したオブジェクトと比較して、並べ替え順序における現在のインスタンスの位置を示す値を返します。
		/// </summary>
		/// <param name="other">比較するオブジェクト参照</param>
		/// <returns></returns>
		public int CompareTo(FileMappingEntity other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}

			// Keys are compared in turn with culture-sensitive string CompareTo, moving to the
			// next key only on a tie. For example, entries with the same Path and Name but
			// patterns a and b are ordered by pattern. FileOperation and Memo never affect the
			// order.
			int result = Path.CompareTo(other.Path);
			if (result != 0) return result;

			result = Name.CompareTo(other.Name);
			if (result != 0) return result;

			result = SearchPattern.CompareTo(other.SearchPattern);
			if (result != 0) return result;

			return ReportType.CompareTo(other.ReportType);
		}

		#endregion

		#region IEquatable

		/// <summary>
		/// このオブジェクトを指定したオブジェクトと比較し等しいかどうかを判断します。
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (obj is FileMappingEntity == false)
			{
				return false;
			}
			else
			{
				return this.Equals((FileMappingEntity)obj);
			}
		}
		/// <summary>
		/// 現在のエンティティが、同じ型の別のオブジェクトと等しいかどうかを示す値を返します。
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(FileMappingEntity other)
		{
			// This other == null calls the overloaded ==. For a non-null other, that runs
			// other.Equals(null), which reaches ==(null, null), gets true from ReferenceEquals and
			// returns false, so the check ends without looping.
			if (other == null)
			{
				return false;
			}
			else
			{
				// The single & evaluates all six comparisons even after one fails, but the result
				// is the same as with &&.
				return (
					this.Path.Equals(other.Path)
					& Name.Equals(other.Name)
					& ReportType.Equals(other.ReportType)
					& FileOperation.Equals(other.FileOperation)
					& SearchPattern.Equals(other.SearchPattern)
					& Memo.Equals(other.Memo));
			}
		}
		/// <summary>
		/// 既定のハッシュ関数として機能します。
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashes exactly the six values that Equals compares, so Equal entities hash alike.
			return (Path.GetHashCode()
				^ Name.GetHashCode()
				^ ReportType.GetHashCode()
				^ FileOperation.GetHashCode()
				^ SearchPattern.GetHashCode()
				^ Memo.GetHashCode());
		}

		#endregion

		#region Operator

		/// <summary>
		/// 2 つの指定したオブジェクトが等しいかどうかを判断します。
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static bool operator ==(FileMappingEntity x, FileMappingEntity y)
		{
			// ReferenceEquals is used here instead of ==, because == on this type would call this
			// operator again.
			if (object.ReferenceEquals(x, null))
			{
				return object.ReferenceEquals(y, null);
			}
			else
			{
				return x.Equals(y);
			}
		}

		/// <summary>
		/// 指定したインスタンスが等しくないかどうかを示す値を返します。
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static bool operator !=(FileMappingEntity x, FileMappingEntity y)
		{
			// Defined as the negation of ==, which keeps the two operators consistent.
			return !(x == y);
		}
		#endregion

	}
}
