/*
 * Holds one category record as four plain fields behind get/set properties, with no validation or
 * defaults beyond the field types, so the strings start null and the flags start false.
 */
using System;

using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    /// <summary>
    /// COM clients reach this class only through ICategory, because ClassInterfaceType.None stops a
    /// class interface from being generated.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Category : ICategory
    {
        string categoryID;
        string categoryName;
        bool isStatic;
        bool payrollActive;

        public string CategoryID { get { return categoryID; } set { categoryID = value; } }
        public string CategoryName { get { return categoryName; } set { categoryName = value; } }
        public bool Static { get { return isStatic; } set { isStatic = value; } }
        public bool PayrollActive { get { return payrollActive; } set { payrollActive = value; } }
    }
}
