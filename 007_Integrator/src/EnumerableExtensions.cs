using System;
using System.Collections.Generic;
using System.Linq;

namespace Integrator
{
    /// <summary>
    /// Enumerable.Chunk, which .NET Framework 4.8 does not have.
    /// </summary>
    static class EnumerableExtensions
    {
        /// <summary>
        /// The items in arrays of at most size items, in their order; the last may be shorter.
        /// </summary>
        public static IEnumerable<T[]> Chunk<T>(this IEnumerable<T> source, int size)
        {
            if (size < 1) throw new ArgumentOutOfRangeException("size");
            List<T> items = source.ToList();
            for (int i = 0; i < items.Count; i += size)
                yield return items.Skip(i).Take(size).ToArray();
        }
    }
}
