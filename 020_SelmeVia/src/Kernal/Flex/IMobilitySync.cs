/*
 * Declares the two COM calls that add a company to mobility sync, which takes the whole
 * MobilityCompany, and remove one, which takes only its CompanyID.
 */
using SelmeVia.Kernal.Data;
using SelmeVia.Kernal.DataLayer;
using SelmeVia.Kernal;
using SelmeVia.Models;
using System.Data.Entity;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelmeVia.Kernal.Flex
{
    /// <summary>
    /// The interface through which COM clients reach MobilitySync.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IMobilitySync
    {
        void RegisterMobilityCompany(MobilityCompany company);
        void DeRegisterMobilityCompany(int CompanyID);
    }
}
