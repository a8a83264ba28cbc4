using System.Collections.Generic;
using System.Linq;

namespace BackupLib
{
    class BackupHelp
    {
        public BackupHelp()
        {

        }
    }
    public static class ObjectEnumerable
    {
        /// <summary>
        /// Appends second to first
        /// </summary>
        public static System.Collections.IEnumerable Append(this System.Collections.IEnumerable first, params object[] second)
        {
            // The non-generic sequence is read through OfType, which silently drops null elements
            // of first; the appended values keep their nulls.
            return first.OfType<object>().Concat(second);
        }
        /// <summary>
        /// Appends second to first
        /// </summary>
        public static IEnumerable<T> Append<T>(this IEnumerable<T> first, params T[] second)
        {
            // Deferred: first is enumerated only when the result is, so later changes to a source
            // list still show.
            return first.Concat(second);
        }

        /// <summary>
        /// Prepends second to first
        /// </summary>
        public static System.Collections.IEnumerable Prepend(this System.Collections.IEnumerable first, params object[] second)
        {
            // The new items come before first; for example, [3,4] prepended with 1,2 gives
            // [1,2,3,4].
            return second.Concat(first.OfType<object>());
        }

        /// <summary>
        /// Prepends second to first
        /// </summary>
        public static IEnumerable<T> Prepend<T>(this IEnumerable<T> first, params T[] second)
        {
            return second.Concat(first);
        }
    }
    
}
