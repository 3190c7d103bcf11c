/*
 * Typed collection of ExtractEntity items built on the framework's GenericCollection, adding
 * nothing of its own.
 */
namespace Midarel.Entity
{
	using System.Xml.Serialization;

	
	public class ExtractCollection : VALRIVIA.Framework.Collections.GenericCollection<ExtractEntity>
	{
		/// <summary>
		/// ExtractCollection
		/// </summary>
		public ExtractCollection() : base()
		{
		}
	}
}
