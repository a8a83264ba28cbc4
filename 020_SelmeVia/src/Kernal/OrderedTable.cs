/*
 * A list of NameValuePair entries read and written by string key, with insertion order kept.
 * Lookups scan the list and match keys with case-sensitive string equality. Add appends without
 * checking for an existing key, so duplicates can exist. The indexer then sees only the first
 * match, Remove deletes every match, and HashTable keeps the last one.
 */
namespace SelmeVia.Kernal 
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [Serializable()]
    public class OrderedTable : IOrderedTable
    {
        private List<NameValuePair> m_List;
        
        public OrderedTable()
		{
            this.m_List = new List<NameValuePair>();
        }

		/// <summary>
		/// Entries follow the Hashtable's enumeration order, not the order the keys were first
		/// added to it.
		/// </summary>
		public OrderedTable(Hashtable table)
		{
            this.m_List = new List<NameValuePair>();

			foreach (DictionaryEntry de in table) 
			{
                Add(de.Key.ToString(), de.Value);
			}

		}

		/// <summary>
		/// No duplicate check; use the indexer setter to replace an existing key.
		/// </summary>
		public void Add(string key, object value) 
		{			
			NameValuePair NameValue = new NameValuePair(key, value);
			this.m_List.Add(NameValue);
		}

		[ComVisibleAttribute(false)]
		public bool Exists(NameValuePair NameValue)
		{
			// Compares the "name: value" text, so ("a", 1) and ("a", "1") count as equal.
			return (this.m_List.Exists(delegate(NameValuePair nvp) { return nvp.ToString() == NameValue.ToString(); }));
		}

		public virtual bool Exists(string key) 
		{
			NameValuePair NameValue = this.m_List.Find(delegate(NameValuePair nvp) { return nvp._name == key; });
			if (NameValue == null)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public object this[string key] 
		{
			get 
			{
				NameValuePair NameValue= this.m_List.Find(delegate(NameValuePair nvp) { return nvp._name == key; });
				if (NameValue != null)
				{
					return NameValue._value;
				}
				else
				{
					return null;
				}
			}
			// Updates the first entry with the key; if no entry has it, the pair is appended.
			set 
			{
				NameValuePair NameValue = this.m_List.Find(delegate(NameValuePair nvp) { return nvp._name == key; });
				if (NameValue != null)
				{
					NameValue._value = value;
				}
				else
				{
					Add(key, value);
				}
			}
		}

		public void Remove(string key) 
		{
            this.m_List.RemoveAll(delegate(NameValuePair nvp) { return nvp._name == key; });
		}

		/// <summary>
		/// The table whose row this is.
		/// </summary>
		public string TableName { get; set; }

		public int Count 
		{
			get 
			{
                return this.m_List.Count;
			}
		}

		[ComVisibleAttribute(false)]
		public virtual Hashtable HashTable
		{
			get 
			{
				// When keys repeat, later entries overwrite earlier ones, so the last value wins
				// here, unlike the indexer.
				Hashtable filter= new Hashtable(this.m_List.Count);
                foreach (NameValuePair NameValue in this.m_List)
				{
					filter[NameValue._name]= NameValue._value;
				}
				return filter;
			}
		}

		[ComVisibleAttribute(false)]
		public System.Collections.IList List
		{
			get
			{
                // Returns the internal list itself, not a copy, so changes through it alter the
                // table.
                return this.m_List;
			}
		}
	}
}
