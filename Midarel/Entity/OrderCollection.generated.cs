/*
 * Typed collection of OrderEntity items on GenericCollection, adding no members of its own.
 */
namespace Midarel.Entity
{
	using System.Xml.Serialization;

	
	public class OrderCollection : VALRIVIA.Framework.Collections.GenericCollection<OrderEntity>
	{
		/// <summary>
		/// OrderCollection
		/// </summary>
		public OrderCollection() : base()
		{
		}
	}
}
