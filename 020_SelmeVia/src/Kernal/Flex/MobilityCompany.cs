using SelmeVia.Kernal.DataLayer;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Runtime.InteropServices;
using SelmeVia.Models;

namespace SelmeVia.Kernal.Flex
{
    /// <summary>
    /// NotMapped keeps Entity Framework from treating this subclass as a separate entity, so it can
    /// be added wherever a tblMobilityDataSync is expected.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), NotMapped]
    public class MobilityCompany: tblMobilityDataSync, IMobilityCompany
    {
    }
}
