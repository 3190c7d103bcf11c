/*
 * Names an extract condition and the operator joining it to others, starting with an empty name
 * and And.
 */
namespace Midarel.Entity
{
	using System.Xml.Serialization;
	
	public class ExtractEntity : VALRIVIA.Framework.AbstractEntity
	{
		#region fields and properties

		
		private string _name;
		public string Name
		{
			get {return _name;}
			set {_name = value;}
		}

		private OperatorType _operatorType;
		public OperatorType OperatorType
		{
			get {return _operatorType;}
			set {_operatorType = value;}
		}


		#endregion

		 /// <summary>
		/// ExtractEntity
		/// </summary>
		public ExtractEntity() : base()
		{
			_name = string.Empty;
			// And is the operator used when none is set.
			_operatorType = OperatorType.And;
		}
	}

}
