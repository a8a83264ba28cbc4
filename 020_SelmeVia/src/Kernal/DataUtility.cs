using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using SelmeVia;

namespace SelmeVia.Kernal
{
    [System.Runtime.InteropServices.ComVisible(false)]
	public class DataUtility
	{
        /// <summary>
        /// One ClassType per value of the enum, its first property the value and its second the
        /// name; the body is that of the cashbook import's DataUtility (part 005), compiled here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<ClassType> GetEnumValuesAndNames<ClassType>(Enum enu)
        {
            return CashbookImport.DataAccess.Data.DataUtility.GetEnumValuesAndNames<ClassType>(enu);
        }
        /// <summary>
        /// A new ClassType whose writable public properties take the values of the pairs of the same
        /// names (a null or DBNull value leaves the property as it is); other pairs are ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public ClassType CopyValuesFrom<ClassType>(OrderedTable tbl)
        {
            ClassType obj = Activator.CreateInstance<ClassType>();
            foreach (System.Reflection.PropertyInfo prop in typeof(ClassType).GetProperties())
            {
                object value = tbl[prop.Name];
                if (!prop.CanWrite || prop.GetIndexParameters().Length > 0 || value == null || value is DBNull) continue;
                Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                prop.SetValue(obj, type.IsInstanceOfType(value) ? value : type.IsEnum ? Enum.ToObject(type, value) : type == typeof(Guid) ? new Guid(value.ToString()) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture), null);
            }
            return obj;
        }
        /// <summary>
        /// The overloads that return a list return null, never an empty list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<ClassType> CopyValuesFrom<ClassType>(DataTable tbl)
        {
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<ClassType> CopyValuesFrom<ClassType>(List<Hashtable> lstH)
        {
            return null;
        }
        /// <summary>
        /// Overloads are chosen by argument type: a List of ClassType maps back to a List of
        /// Hashtable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<Hashtable> CopyValuesFrom<ClassType>(List<ClassType> lstCls)
        {
            return null;
        }

        /// <summary>
        /// One pair per readable public property of obj, in declaration order, with its value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public OrderedTable CopyValuesFrom<ClassType>(ClassType obj)
        {
            OrderedTable tbl = new OrderedTable();
            foreach (System.Reflection.PropertyInfo prop in typeof(ClassType).GetProperties())
            {
                if (prop.CanRead && prop.GetIndexParameters().Length == 0) tbl.Add(prop.Name, prop.GetValue(obj, null));
            }
            return tbl;
        }
    }
}
