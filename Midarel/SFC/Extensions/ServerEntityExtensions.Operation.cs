/*
 * Treats the entity's integer TruncateGroup as a set of TruncateGroup flags and its integer
 * Operation as an OperationSFC value, converting with casts. AddTruncate ORs one flag into the
 * set, SetNewTruncate replaces the whole set, and GetTargetTruncates expands the stored set back
 * into its enum members.
 */
using System.Collections.Generic;
using System.Linq;

namespace Midarel.SFC.Extensions
{
    public static partial class ServerEntityExtensions
    {
        public static IEnumerable<TruncateGroup> GetTargetTruncates(this Midarel.Entity.ServerEntity self)
        {
            var targetGroup = (TruncateGroup)self.TruncateGroup;
            // None is dropped explicitly, so it never appears in the result.
            return System.Enum.GetValues(typeof(TruncateGroup)).OfType<TruncateGroup>().Where(g => targetGroup.HasFlag(g) && g != TruncateGroup.None);
        }

        public static void AddTruncate(this Midarel.Entity.ServerEntity self, TruncateGroup truncate)
        {
            self.TruncateGroup |= (int)truncate;
        }

        public static void SetNewTruncate(this Midarel.Entity.ServerEntity self, TruncateGroup truncate)
        {
            self.TruncateGroup = (int)truncate;
        }

        public static void SetOperation(this Midarel.Entity.ServerEntity self, OperationSFC operation)
        {
            self.Operation = (int)operation;
        }

        public static OperationSFC GetOperation(this Midarel.Entity.ServerEntity self)
        {
            return (OperationSFC)self.Operation;
        }
    }
}
