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
        /// Returns null, so a caller listing enum values gets no list, not an empty one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<ClassType> GetEnumValuesAndNames<ClassType>(Enum enu)
        {
            return null;
        }
        /// <summary>
        /// Returns default(ClassType), which is null for reference types and zero-filled for value
        /// types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public ClassType CopyValuesFrom<ClassType>(OrderedTable tbl)
        {
            return default(ClassType);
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
        /// Returns null, so whatever is built from this table must check for null first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public OrderedTable CopyValuesFrom<ClassType>(ClassType obj)
        {
            return null;
        }
    }
}
