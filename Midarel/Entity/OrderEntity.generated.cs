/*
 * Describes one sort order: a name, an object type, a parent table with parent and join key
 * fields, sub-values and a direction. ToString returns the name.
 */
namespace Midarel.Entity
{
	using System.Collections.Generic;
	using System.Xml.Serialization;
	
	public class OrderEntity : VALRIVIA.Framework.AbstractEntity
	{
		#region fields and properties

		
		private string _name;
		public string Name
		{
			get {return _name;}
			set {_name = value;}
		}

		private ObjectTypes _objectType;
		public ObjectTypes ObjectType
		{
			get {return _objectType;}
			set {_objectType = value;}
		}

		private string _parentTable;
		public string ParentTable
		{
			get {return _parentTable;}
			set {_parentTable = value;}
		}

		private string _parentKeyField;
		public string ParentKeyField
		{
			get {return _parentKeyField;}
			set {_parentKeyField = value;}
		}

		private string _joinKeyField;
		public string JoinKeyField
		{
			get {return _joinKeyField;}
			set {_joinKeyField = value;}
		}

		private List<string> _subValue;
		[XmlArrayItem(typeof(string))]
		public List<string> SubValue
		{
			// Get-only list created in the constructor, so it is never null, and XmlSerializer
			// fills it through the getter.
			get {return _subValue;}
		}

		private SortDirection _sortDirection;
		public SortDirection SortDirection
		{
			get {return _sortDirection;}
			set {_sortDirection = value;}
		}


		#endregion

		 /// <summary>
		/// OrderEntity
		/// </summary>
		public OrderEntity() : base()
		{
			// Strings start empty and the direction starts as Ascending. ObjectType is not set
			// here and stays at its enum's zero value.
			_name = string.Empty;
			_parentTable = string.Empty;
			_parentKeyField = string.Empty;
			_joinKeyField = string.Empty;
			_subValue = new List<string>();
			_sortDirection = SortDirection.Ascending;
		}
		 
		#region toString

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString() 
		{
             // Shows the name, which is an empty string until Name is set.
             return _name;
         } 
         
		#endregion
	}

}
