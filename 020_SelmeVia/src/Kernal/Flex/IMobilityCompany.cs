/*
 * Declares the COM-visible shape of a company registered for mobility sync: its ID and login, the
 * paths and connection string of its data, its default store and polling interval, and its sync
 * dates and last error.
 */
using SelmeVia.Kernal.DataLayer;
using SelmeVia.Models;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Flex
{
    /// <summary>
    /// The interface through which COM clients reach MobilityCompany (its company row).
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IMobilityCompany
    {
        int CompanyID { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        string VistaDBLocationPath { get; set; }
        string WebStoreSchemaPath { get; set; }
        string PastelDataPath { get; set; }
        string PastelConnectionString { get; set; }
        string DefaultStore { get; set; }
        int PollingInterval { get; set; }
        /// <summary>
        /// StartSyncDate, LastSyncDate and SyncErrorDate are nullable, so a company may have none
        /// of them set.
        /// </summary>
        System.Nullable<System.DateTime> StartSyncDate { get; set; }
        System.Nullable<System.DateTime> LastSyncDate { get; set; }
        string SyncError { get; set; }
        System.Nullable<System.DateTime> SyncErrorDate { get; set; }
    }
}
