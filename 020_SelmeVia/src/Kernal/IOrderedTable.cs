/*
 * Declares the COM-visible keyed access of OrderedTable: add, test, read, write and remove by key,
 * plus its name, count, Hashtable and list.
 */
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace SelmeVia.Kernal
{
    /// <summary>
    /// The interface through which COM clients reach OrderedTable.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IOrderedTable
    {
        void Add(string key, object value);
        /// <summary>
        /// Type libraries have no overloads, so COM clients see one of the two Exists methods under
        /// a suffixed name.
        /// </summary>
        bool Exists(NameValuePair NameValue);
        bool Exists(string key);
        object this[string key] { get; set; }
        void Remove(string key);
        string TableName { get; set; }
        int Count { get; }
        Hashtable HashTable { get; }
        System.Collections.IList List { get; }
    }
}
