/*
 * Typed collection of FieldEntity items on GenericCollection, with no members beyond its
 * constructor.
 */
namespace Midarel.Entity
{
	using System.Xml.Serialization;

	
	public class FieldCollection : VALRIVIA.Framework.Collections.GenericCollection<FieldEntity>
	{
		/// <summary>
		/// FieldCollection
		/// </summary>
		public FieldCollection() : base()
		{
		}
	}
}
