/*
 * A mutable pair of a string name and an object value; OrderedTable stores its entries as these.
 */
namespace SelmeVia.Kernal {
	using System.Runtime.InteropServices;

	[ComVisibleAttribute(false)]
	public class NameValuePair
	{
		/// <summary>
		/// Readonly, so it is set only by a constructor; the parameterless one leaves it null.
		/// </summary>
		internal readonly string _name;
		internal object _value;

		public NameValuePair ()
		{
		}

		public NameValuePair(string name)
		{
			this._name = name;
		}

		public NameValuePair(string name,object value)
		{
			this._name = name;
			this._value = value;
		}

		/// <summary>
		/// OrderedTable.Exists compares pairs through this text, so it defines pair equality.
		/// </summary>
		public override string ToString()
		{
			return this._name + ": " + _value;
		}
	}
}
