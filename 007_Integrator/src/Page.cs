using System.Collections.Generic;

namespace Integrator
{
    /// <summary>
    /// One page of a list that the store's API answers with: the items and how many there are in all.
    /// </summary>
    public class Page<T>
    {
        public int TotalItems { get; set; }
        public List<T> Items { get; set; }
    }
}
