/*
 * Declares the COM contract for an integration component: one interface of settings and
 * operations, and one interface for progress events. The settings cover store credentials, data
 * paths, the webstore endpoint and sync flags. A COM client sets these properties and calls the
 * methods on whatever class implements the interface, and it gets progress through the event
 * interface. Neither interface holds any implementation.
 */
using System;
using System.Net.Http;
using System.Linq;
using System.Net.Http.Headers;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using VistaDB.DDA;
using VistaDB.Provider;
using VistaDB.Diagnostic;
using Edge_Data; using System.Security.Cryptography;
namespace Integrator {
    /// <summary>
    /// Hidden from COM type export. Its signature matches progressUpdate, so managed handlers of
    /// this type fit that event method.
    /// </summary>
    [ComVisible(false)]
    public delegate void myProgressUpdate(object sender, ProgressArgs e);
    /// <summary>
    /// The fixed GUID is this interface's COM identity. With the default dual interface type,
    /// clients also bind by member order, so changing the GUID or reordering members breaks
    /// registered callers.
    /// </summary>
    [ComVisible(true)]
    [Guid("C282D64B-307C-411D-9E0D-0568CEEC84D7")]
    public interface IntegratorInterface {
        // In order to communicate with COM, all properties and methods that will be
        // accessed by a COM client must appear in interface definition
 //communictaion variables 
        #region communictaion variables
        string defaultStore { set; get; }
        Int32 comID { set; get; }
        string userName { set; get; }
        /// <summary>
        /// Both accessors are exposed, so any COM client holding the object can read the password
        /// back.
        /// </summary>
        string password { set; get; }
        #endregion
 //sql connection to data
        #region sqlConnection to data
        /// <section>
        /// Sql connection variables
        /// </section>
        string DSN { get; set; }
        string pastelDataPath { get; set; }
        string pastelConnectionString { get; set; }
        string vistaDBLocationPath { get; set; }
        string webstoreSchemaPath { get; set; }
        #endregion
 //connection variables with API
        #region connection webstore API
        string destinationURL { get; set; }//url
        bool detailedLogging { get; set; }
        #endregion
 //format variables
        #region store fulll name and email
        string storeFullName { get; set; }
        string storeEmail { get; set; }
        bool saveValidationDetails { get; set; }
        #endregion
 //responses from webstore API  
        #region responses from webstore API
        string OrderAction { get; set; }
        #endregion
 //Accounting package responses
        #region ACCOUNTING PACKAGE RESPONSES
        string AccountingPackage { get; set; }
        string SerialNumber { get; set; }
        string NorsaToServiceKey { get; set; }
        Int32 AccountingUser { get; set; }
        bool SendDashboardData { get; set; }
        bool SendStatementData { get; set; }
        bool SendCustomerData { get; set; }
        bool SendProductData { get; set; }
        int priceList { get; set; }
        #endregion
 //methods
        #region integration methods
        void setPastelConnection();
        void syncPastel();
        void importOrders();
        bool createStoreOnServer();
        bool removeStoreFromServer();
        bool validateStoreCredentials();
        void setStoreActiveStatus(bool active);
        bool checkStoreActiveStatus();
        bool isSyncBusy();
        #endregion
    }
    /// <summary>
    /// A pure dispinterface, so event sinks are late bound and called by dispatch ID, not by vtable
    /// slot.
    /// </summary>
    [ComVisible(true)]
    [Guid("6B21FF8C-09D1-43E6-88D5-A36862542D11"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IntegratorEvents {
        /// <summary>
        /// Sinks find the handler by this ID, so it must stay 1 for existing clients to keep
        /// receiving progress.
        /// </summary>
        [DispId(1)]
        void progressUpdate(object sender, ProgressArgs e);
    }
}
