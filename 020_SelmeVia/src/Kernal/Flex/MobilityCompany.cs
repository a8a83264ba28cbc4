using SelmeVia.Kernal.DataLayer;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Runtime.InteropServices;
using SelmeVia.Models;

namespace SelmeVia.Kernal.Flex
{
    /// <summary>
    /// NotMapped keeps Entity Framework from treating this subclass as a separate entity; its set
    /// takes only tblMobilityDataSync, so MobilitySync copies the company's values into one.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), NotMapped]
    public class MobilityCompany: tblMobilityDataSync, IMobilityCompany
    {
    }
}
