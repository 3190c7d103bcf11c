namespace Midarel.Entity
{
	using System;
	using System.Xml.Serialization;
	
	/// <summary>
	/// One query field with a name, type text and display alias, all starting as empty strings.
	/// </summary>
	public class FieldEntity : VALRIVIA.Framework.AbstractEntity
	{
		#region fields and properties

		
		private string _name;
		public string Name
		{
			get {return _name;}
			set {_name = value;}
		}

		private string _type;
		public string Type
		{
			get {return _type;}
			set {_type = value;}
		}

		private string _alias;
		public string Alias
		{
			get {return _alias;}
			set {_alias = value;}
		}


		#endregion

		 /// <summary>
		/// FieldEntity
		/// </summary>
		public FieldEntity() : base()
		{
			_name = string.Empty;
			_type = string.Empty;
			_alias = string.Empty;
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
             // Returns the name so list controls show it directly.
             return _name;
         } 
         
		#endregion
	}

}
