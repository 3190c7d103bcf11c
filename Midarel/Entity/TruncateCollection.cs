/*
 * Holds TruncateEntity items and finds one by its group number.
 */
namespace Midarel.Entity
{
    using VALRIVIA.Framework.Collections;
    using System;
    using System.Collections;

    public class TruncateCollection : GenericCollection<TruncateEntity>
    {
        public TruncateCollection()
        {
        }

        /// <summary>
        /// A linear scan returns the first entity whose Group equals group, or null when none does;
        /// later entries with the same group are never returned.
        /// </summary>
        public TruncateEntity GetEntity(int group)
        {
            IEnumerator enumerator = null;
            try
            {
                enumerator = base.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    TruncateEntity current = (TruncateEntity) enumerator.Current;
                    if (current.Group == group)
                    {
                        return current;
                    }
                }
            }
            finally
            {
                // The enumerator is disposed in finally even when the loop returns early.
                if (enumerator is IDisposable)
                {
                    (enumerator as IDisposable).Dispose();
                }
            }
            return null;
        }
    }
}
