/*
 * Holds a format setting for an area and optional column, with a type, a value, sub-values, a
 * behavior and a trimming mode. Its computed Key joins area and column and is the sole basis of
 * ordering, which FormatCollection's binary search relies on. Equality and hashing use every value
 * except SubValue, and cloning copies the sub-value list into a new list.
 */
namespace Midarel.Entity
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.ComponentModel;

	public class FormatEntity : System.ICloneable, System.IComparable, System.IComparable<FormatEntity>, IEquatable<FormatEntity>
	{
		public FormatEntity()
			: this(FormatAreas.None)
		{
		}

		public FormatEntity(FormatAreas area)
			: this(area, string.Empty)
		{
		}

		public FormatEntity(FormatAreas area, string column)
		{
			// Every field first gets a non-null default, then area and column are applied, so
			// Column is still null when a caller passes null.
			_area = FormatAreas.None;
			_column = string.Empty;
			_type = string.Empty;
			_value = string.Empty;
			_subValue = new List<string>();
			_behavior = string.Empty;
			_trimming = TrimmingTypes.None;

			_area = area;
			_column = column;
		}

		#region フィールド、プロパティ

		#region NotSerialize
		/// <summary>
		/// Key is the area name, then *, then the column. It uses an empty name for None and -1 for
		/// a null or empty column, so area None with column "Amount" gives "*Amount", and None with
		/// no column gives "*-1".
		/// </summary>
		[XmlIgnore]
		public string Key
		{
			get
			{
				string a = string.Empty;
				if (FormatAreas.None != this._area)
				{
					a = _area.ToString();
				}

				string c = "-1";
				if (false == string.IsNullOrEmpty(_column))
				{
					c = _column;
				}

				return string.Format("{0}*{1}", a, c);
			}
		}
		#endregion

		private FormatAreas _area;
		[DefaultValue(0)]
		public FormatAreas Area
		{
			get { return _area; }
			set { _area = value; }
		}

		private string _column;
		[DefaultValue("")]
		public string Column
		{
			get { return _column; }
			set { _column = value; }
		}

		private string _type;
		[DefaultValue("")]
		public string Type
		{
			get { return _type; }
			set { _type = value; }
		}

		private string _value;
		[DefaultValue("")]
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// Get-only list created in the constructor, and XmlSerializer fills it through the getter
		/// when reading XML.
		/// </summary>
		private List<string> _subValue;
		[XmlArrayItem(typeof(string))]
		public List<string> SubValue
		{
			get { return _subValue; }
		}
		
		private string _behavior;
		[DefaultValue("")]
		public string Behavior
		{
			get { return _behavior; }
			set { _behavior = value; }
		}

		public bool IsBehave
		{
			get { return !string.IsNullOrEmpty(_behavior); }
		}

		private TrimmingTypes _trimming;
		[DefaultValue(0)]
		public TrimmingTypes Trimming
		{
			get { return _trimming; }
			set { _trimming = value; }
		}
		#endregion

		#region ICloneable, IComparable, IEquatable

		public int CompareTo(object obj)
		{
			if (obj is FormatEntity == false)
			{
				throw new ArgumentException("obj");
			}

			return CompareTo((FormatEntity)obj);
		}

		public int CompareTo(FormatEntity other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}

			// Culture-sensitive comparison of Key, so two entries with the same area and column
			// compare as 0 whatever their other values are.
			return string.Compare(this.Key, other.Key);
		}

		#region ICloneable

		public FormatEntity Clone()
		{
			return (FormatEntity)CloneableClone();
		}

		protected object CloneableClone()
		{
			FormatEntity clone = new FormatEntity();
			clone.Area = _area;
			clone.Column = _column;
			clone.Type = _type;
			clone.Value = _value;
			// AddRange copies the strings into the clone's own list, so later changes to either
			// list do not show in the other.
			clone.SubValue.AddRange(_subValue);
			clone.Behavior = _behavior;
			clone.Trimming = _trimming;
			return clone;
		}

		object System.ICloneable.Clone()
		{
			return this.CloneableClone();
		}

		#endregion

		#region IEquatable

		public override bool Equals(object obj)
		{
			if (obj as FormatEntity is FormatEntity == false)
			{
				return false;
			}

			return Equals((FormatEntity)obj);
		}

		public bool Equals(FormatEntity other)
		{
			if (other == null)
			{
				return false;
			}

			return (this.Area.Equals(other.Area)
				& this.Column.Equals(other.Column)
				& this.Type.Equals(other.Type)
				& this.Value.Equals(other.Value)
				& this.Behavior.Equals(other.Behavior)
				& this.Trimming.Equals(other.Trimming));
		}

		public override int GetHashCode()
		{
			return this.Area.GetHashCode()
				^ this._column.GetHashCode()
				^ this._type.GetHashCode()
				^ this._value.GetHashCode()
				^ this._behavior.GetHashCode()
				^ this._trimming.GetHashCode();
		}

		#endregion

		#endregion
	}
}
