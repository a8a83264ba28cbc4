/*
 * Holds one row of the dbo.tblMobilityDataSync table that Context exposes as tblMobilityDataSyncs:
 * a company's login, file and database paths, a polling interval, and its sync dates and last
 * error. Entity Framework reads and writes the public properties. Each property only returns or
 * stores its private backing field, with no checks, so any value, null included, reaches the
 * database as given.
 */
namespace SelmeVia.Models {
    using System;
    using System.Runtime.InteropServices;
    
    
    [ComVisibleAttribute(false)]
    public class tblMobilityDataSync {
        
        /// <summary>
        /// The private backing fields are not mapped themselves; Entity Framework sees only the
        /// public properties that wrap them.
        /// </summary>
        private int CompanyIDField;
        
        private string UserNameField;
        
        private string PasswordField;
        
        private string VistaDBLocationPathField;
        
        private string WebStoreSchemaPathField;
        
        private string PastelDataPathField;
        
        private string PastelConnectionStringField;
        
        private string DefaultStoreField;
        
        private int PollingIntervalField;
        
        private System.Nullable<System.DateTime> StartSyncDateField;
        
        private System.Nullable<System.DateTime> LastSyncDateField;
        
        private string SyncErrorField;
        
        private System.Nullable<System.DateTime> SyncErrorDateField;
        
        /// <summary>
        /// The row's key.
        /// </summary>
        public int ID { get; set; }
        
        /// <summary>
        /// This is a non-nullable int, so a new row that never sets it is saved with 0 rather than
        /// NULL.
        /// </summary>
        public int CompanyID {
            get {
                return CompanyIDField;
            }
            set {
                CompanyIDField = value;
            }
        }

        public string UserName {
            get {
                return UserNameField;
            }
            set {
                UserNameField = value;
            }
        }

        public string Password {
            get {
                return PasswordField;
            }
            set {
                PasswordField = value;
            }
        }

        public string VistaDBLocationPath {
            get {
                return VistaDBLocationPathField;
            }
            set {
                VistaDBLocationPathField = value;
            }
        }

        public string WebStoreSchemaPath {
            get {
                return WebStoreSchemaPathField;
            }
            set {
                WebStoreSchemaPathField = value;
            }
        }

        public string PastelDataPath {
            get {
                return PastelDataPathField;
            }
            set {
                PastelDataPathField = value;
            }
        }

        public string PastelConnectionString {
            get {
                return PastelConnectionStringField;
            }
            set {
                PastelConnectionStringField = value;
            }
        }

        public string DefaultStore {
            get {
                return DefaultStoreField;
            }
            set {
                DefaultStoreField = value;
            }
        }

        /// <summary>
        /// The value is stored exactly as given; nothing here bounds it, so zero or a negative
        /// number is accepted.
        /// </summary>
        public int PollingInterval {
            get {
                return PollingIntervalField;
            }
            set {
                PollingIntervalField = value;
            }
        }

        /// <summary>
        /// This is nullable, so a row with no sync yet can hold NULL; reading .Value on such a row
        /// throws InvalidOperationException.
        /// </summary>
        public System.Nullable<System.DateTime> StartSyncDate {
            get {
                return StartSyncDateField;
            }
            set {
                StartSyncDateField = value;
            }
        }

        public System.Nullable<System.DateTime> LastSyncDate {
            get {
                return LastSyncDateField;
            }
            set {
                LastSyncDateField = value;
            }
        }

        public string SyncError {
            get {
                return SyncErrorField;
            }
            set {
                SyncErrorField = value;
            }
        }

        /// <summary>
        /// This is set on its own, apart from SyncError; the class never changes one when the other
        /// changes, so a caller that records an error must set both.
        /// </summary>
        public System.Nullable<System.DateTime> SyncErrorDate {
            get {
                return SyncErrorDateField;
            }
            set {
                SyncErrorDateField = value;
            }
        }
    }
}
