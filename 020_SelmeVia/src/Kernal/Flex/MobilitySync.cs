using System.Data;
using System.Data.Entity;
using System.Linq;
using SelmeVia.Kernal;
using SelmeVia.Kernal.DataLayer;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelmeVia.Kernal.Data;
using SelmeVia.Models;

namespace SelmeVia.Kernal.Flex
{
    /// <summary>
    /// Registers and deregisters companies for mobility data synchronisation.
    /// </summary>
    [ComVisible(true),ClassInterface(ClassInterfaceType.None)]
    public class MobilitySync:IMobilitySync
    {
        public void RegisterMobilityCompany(MobilityCompany company)
        {
            // SingleOrDefault throws if more than one row shares a CompanyID, so CompanyID is expected
            // to be unique.
            tblMobilityDataSync mds = GDB.SDb.tblMobilityDataSyncs.SingleOrDefault(c => c.CompanyID == company.CompanyID);
            if (mds == null)
            {
                // The set takes only its own entity type, so the company's values go into a new row.
                GDB.SDb.Entry(GDB.SDb.tblMobilityDataSyncs.Add(new tblMobilityDataSync())).CurrentValues.SetValues(company);
            }
            else
            {
                // The existing key is copied onto the incoming company first, so SetValues below
                // does not overwrite the primary key with the caller's ID.
                company.ID = mds.ID;
                GDB.SDb.Entry(mds).CurrentValues.SetValues(company);
                GDB.SDb.Entry(mds).State = EntityState.Modified;
            }
            // A single save covers both the insert and the update branches.
            GDB.SDb.SaveChanges();
        }

        public void DeRegisterMobilityCompany(int CompanyID)
        {
            // An unknown CompanyID leaves the table untouched and nothing is saved.
            tblMobilityDataSync mds = GDB.SDb.tblMobilityDataSyncs.Where(c => c.CompanyID == CompanyID).SingleOrDefault();
            if (mds != null)
            {
                GDB.SDb.Entry(mds).State = EntityState.Deleted;
                GDB.SDb.SaveChanges();
            }
        }
    }
}
