namespace SelmeVia.Models {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// One row of mobile data-sync settings together with the state of the last sync.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class tblMobilityDataSync {
        
        private int CompanyIDField;
        
        private string UserNameField;
        
        /// <summary>
        /// Held as a plain string on the entity, like the other settings fields.
        /// </summary>
        private string PasswordField;
        
        private string VistaDBLocationPathField;
        
        private string WebStoreSchemaPathField;
        
        private string PastelDataPathField;
        
        private string PastelConnectionStringField;
        
        private string DefaultStoreField;
        
        /// <summary>
        /// A plain int with no unit given here, so check what the sync process expects before
        /// changing it.
        /// </summary>
        private int PollingIntervalField;
        
        /// <summary>
        /// Nullable, so a row can hold settings for a sync that has not started yet.
        /// </summary>
        private System.Nullable<System.DateTime> StartSyncDateField;
        
        /// <summary>
        /// Stays null until a sync has finished, so readers must handle the null case.
        /// </summary>
        private System.Nullable<System.DateTime> LastSyncDateField;
        
        /// <summary>
        /// Read this together with SyncErrorDate, which records when this error happened.
        /// </summary>
        private string SyncErrorField;
        
        /// <summary>
        /// Nullable, so null marks a row that has no recorded error time.
        /// </summary>
        private System.Nullable<System.DateTime> SyncErrorDateField;
        
        /// <summary>
        /// The row's key.
        /// </summary>
        public int ID { get; set; }
        
        public int CompanyID {
            get {
                return 0;
            }
            set {
            }
        }

        public string UserName {
            get {
                return null;
            }
            set {
            }
        }

        public string Password {
            get {
                return null;
            }
            set {
            }
        }

        public string VistaDBLocationPath {
            get {
                return null;
            }
            set {
            }
        }

        public string WebStoreSchemaPath {
            get {
                return null;
            }
            set {
            }
        }

        public string PastelDataPath {
            get {
                return null;
            }
            set {
            }
        }

        public string PastelConnectionString {
            get {
                return null;
            }
            set {
            }
        }

        public string DefaultStore {
            get {
                return null;
            }
            set {
            }
        }

        public int PollingInterval {
            get {
                return 0;
            }
            set {
            }
        }

        public System.Nullable<System.DateTime> StartSyncDate {
            get {
                return null;
            }
            set {
            }
        }

        public System.Nullable<System.DateTime> LastSyncDate {
            get {
                return null;
            }
            set {
            }
        }

        public string SyncError {
            get {
                return null;
            }
            set {
            }
        }

        public System.Nullable<System.DateTime> SyncErrorDate {
            get {
                return null;
            }
            set {
            }
        }
    }
}
