using System.Runtime.InteropServices;
using System;

namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    /// <summary>
    /// The interface through which COM clients reach Category.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ICategory
    {
        string CategoryID { get; set; }
        string CategoryName { get; set; }
        bool Static { get; set; }
        bool PayrollActive { get; set; }
    }
}
