/*
 * Copies the history by building a new collection and adding each entity's own Clone, so both the
 * list and its items are new objects. The typed Clone and ICloneable.Clone both go through
 * CloneableClone.
 */
using System;
using VALRIVIA.Framework.Collections;
namespace Midarel.SFC.Entity
{
	public class UploadHistoryCollection : GenericCollection<UploadHistoryEntity>, ICloneable
	{
		public UploadHistoryCollection Clone()
		{
			return (UploadHistoryCollection)CloneableClone();
		}

		protected object CloneableClone()
		{
			UploadHistoryCollection uploadHistoryCollection = new UploadHistoryCollection();
			foreach (UploadHistoryEntity uploadHistoryEntity in this)
			{
				uploadHistoryCollection.Add(uploadHistoryEntity.Clone());
			}
			return uploadHistoryCollection;
		}

		object ICloneable.Clone()
		{
			return CloneableClone();
		}
	}
}
