/*
 * Opens lookup forms over database views for customers, suppliers, projects and general ledger
 * accounts, and returns the string each form gives back. The constructor stores a connection
 * string and a user id. Each public method then builds its own new Search and
 * PastelDatabaseConnection, sets captions, criteria and columns, and calls ShowSearchForm. After
 * that call, any error text left on the Search is raised as an exception. Nothing but the two
 * fields carries over between calls, so the lookups can run in any order and as often as needed;
 * the ledger lookup also passes back a description through an out parameter.
 */
using System;
using Sage.Pastel.Partner.Shared;

namespace Sage.Pastel.Partner.Accounting.Helpers
{
    /// <summary>
    /// The four lookups share the same steps and differ only in search type, captions, view name,
    /// key column and column list, so a change to one step usually has to be made in all four.
    /// </summary>
    public class DefaultSearch
    {
        /// <summary>
        /// Set once in the constructor and copied into a fresh PastelDatabaseConnection on every
        /// lookup; it is never checked here, so a bad value only shows up when a search runs.
        /// </summary>
        private string _connStr;
        /// <summary>
        /// Passed to Search.UserId by the customer, supplier and ledger lookups; the project lookup
        /// does not use it.
        /// </summary>
        private int _userId;

        // setup default search
        public DefaultSearch(string connStr, int userId)
        {
            // Stores the two values only; no connection is opened here, so building the object
            // costs nothing until a lookup is called.
            _connStr = connStr;
            _userId = userId;
        }

        // Customer Default Search
        public string CustomerLookup()
        {
            // A new Search per call means captions, criteria and columns from one lookup can never
            // leak into another.
            Search defaultSearch = new Search();

            // Set up database connection
            PastelDatabaseConnection databaseConnection = new PastelDatabaseConnection();
            // The connection gets its string before it is attached to the search below, so the
            // Search holds a connection that is already set up.
            databaseConnection.ConnectionString = _connStr;

            //GET PERMISSIONS
            defaultSearch.UserId = _userId;
            
            //Search Properties          
            defaultSearch.SearchType = 200;

            // Assign database connection to search
            defaultSearch.DatabaseConnection = databaseConnection;

            // Language Changes
            defaultSearch.Language.FormCaption = "Customer Search";
            // These captions are only display text; changing them does not affect which rows are
            // searched.
            defaultSearch.Language.ShowAllButtonCaption = "Display All Customers";
            defaultSearch.Language.SearchActionGroupCaption = "Customer Actions";

            // Search Criteria
            defaultSearch.Criteria.MasterViewName = "vwCustZoomMaster";
            // Only a master view is used, so the detail view and the foreign key below are left
            // empty.
            defaultSearch.Criteria.DetailViewName = "";
            // TopN of 100 and ordering by Code ascending go together: the first 100 rows by code
            // are the ones asked for.
            defaultSearch.Criteria.TopN = 100;
            // The add, enquiry, modify and export switches below are all off, so the form is set
            // up for picking a record only.
            defaultSearch.Criteria.AutoSearchLength = 0;
            defaultSearch.Criteria.KeyColumnName = "Code";
            defaultSearch.Criteria.ForeignKeyColumnName = "";
            defaultSearch.Criteria.OrderByColumnName = "Code";
            defaultSearch.Criteria.AllowAdd = false;
            defaultSearch.Criteria.AllowEnquiry = false;
            defaultSearch.Criteria.AllowModify = false;
            defaultSearch.Criteria.AllowExport = false;
            defaultSearch.Criteria.OrderByColumnName = "Code";
            defaultSearch.Criteria.OrderByClause = "Code ASC";

            // Columns Setup
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Code", "Customer Code", true, true, true, false));
            // The four flags per column follow one pattern in each lookup: the key and the main
            // text columns use true, true, true, false.
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Description", "Description", true, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Contact", "Contact", true, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Telephone", "Telephone", true, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Mobile", "Mobile", true, true, true, false));
            // Fax differs from the columns above only in its first flag, which is false.
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Fax", "Fax", false, true, true, false));
            // Blocked is the only column with flags true, false, false, false, in all four
            // lookups.
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Blocked", "Blocked", true, false, false, false));
            // The five user-defined columns share flags false, true, false, false; they are only
            // added for customers and suppliers.
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("UserDefined01", "UDF1", false, true, false, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("UserDefined02", "UDF2", false, true, false, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("UserDefined03", "UDF3", false, true, false, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("UserDefined04", "UDF4", false, true, false, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("UserDefined05", "UDF5", false, true, false, false));

            // Diplay Search
            string customer = defaultSearch.ShowSearchForm(true);

            // Error Handling
            if (defaultSearch.ErrorText != string.Empty)
            {
                // Notify of errors
                if (defaultSearch.ErrorText != string.Empty)
                {
                    // Any ErrorText other than the empty string, null included, ends up here, so a
                    // failed search throws instead of returning a value.
                    throw new Exception(defaultSearch.ErrorText);
                }
            }

            // Whatever ShowSearchForm returned is passed on unchanged; this method does not check
            // it or trim it.
            return customer;
        }

        // Supplier Default Search
        public string SupplierLookup()
        {
            // Same steps as the customer lookup; only the search type, captions, view and key
            // caption differ.
            Search defaultSearch = new Search();

            // Set up database connection
            PastelDatabaseConnection databaseConnection = new PastelDatabaseConnection();
            // Uses the same stored connection string as every other lookup.
            databaseConnection.ConnectionString = _connStr;

            //GET PERMISSIONS
            defaultSearch.UserId = _userId;            

            //Search Properties          
            defaultSearch.SearchType = 300;

            // Assign database connection to search
            defaultSearch.DatabaseConnection = databaseConnection;

            // Language Changes
            defaultSearch.Language.FormCaption = "Supplier Search";
            defaultSearch.Language.ShowAllButtonCaption = "Display All Suppliers";
            defaultSearch.Language.SearchActionGroupCaption = "Supplier Actions";

            // Search Criteria
            defaultSearch.Criteria.MasterViewName = "vwSuppZoomMaster";
            // Criteria match the customer lookup, so changes to paging or ordering should be kept
            // in step across both.
            defaultSearch.Criteria.DetailViewName = "";
            defaultSearch.Criteria.TopN = 100;
            defaultSearch.Criteria.AutoSearchLength = 0;
            defaultSearch.Criteria.KeyColumnName = "Code";
            defaultSearch.Criteria.ForeignKeyColumnName = "";
            defaultSearch.Criteria.OrderByColumnName = "Code";
            defaultSearch.Criteria.AllowAdd = false;
            defaultSearch.Criteria.AllowEnquiry = false;
            defaultSearch.Criteria.AllowModify = false;
            defaultSearch.Criteria.AllowExport = false;
            defaultSearch.Criteria.OrderByColumnName = "Code";
            defaultSearch.Criteria.OrderByClause = "Code ASC";

            // Columns Setup
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Code", "Supplier Code", true, true, true, false));
            // The column list and flags repeat the customer lookup one for one, apart from the
            // caption on Code.
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Description", "Description", true, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Contact", "Contact", true, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Telephone", "Telephone", true, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Mobile", "Mobile", true, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Fax", "Fax", false, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Blocked", "Blocked", true, false, false, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("UserDefined01", "UDF1", false, true, false, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("UserDefined02", "UDF2", false, true, false, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("UserDefined03", "UDF3", false, true, false, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("UserDefined04", "UDF4", false, true, false, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("UserDefined05", "UDF5", false, true, false, false));

            // Diplay Search
            string supplier = defaultSearch.ShowSearchForm(true);

            // Error Handling
            if (defaultSearch.ErrorText != string.Empty)
            {
                // Notify of errors
                if (defaultSearch.ErrorText != string.Empty)
                {
                    // The exception carries only the Search's error text, with no note of which
                    // lookup failed.
                    throw new Exception(defaultSearch.ErrorText);
                }
            }

            // Returns the value from ShowSearchForm as is, after the error check above has passed.
            return supplier;

        }

        // Project Default Search
        public string ProjectLookup()
        {
            // This lookup attaches the connection and settings but assigns no UserId to the
            // search.
            Search defaultSearch = new Search();

            // Set up database connection
            PastelDatabaseConnection databaseConnection = new PastelDatabaseConnection();
            // The connection string is set before the connection is attached, as in the other
            // lookups.
            databaseConnection.ConnectionString = _connStr;

            //Search Properties          
            defaultSearch.SearchType = 800;

            // Assign database connection to search
            defaultSearch.DatabaseConnection = databaseConnection;

            // Language Changes
            defaultSearch.Language.FormCaption = "Project Search";
            defaultSearch.Language.ShowAllButtonCaption = "Display All Projects";
            defaultSearch.Language.SearchActionGroupCaption = "Project Actions";

            // Search Criteria
            defaultSearch.Criteria.MasterViewName = "vwJobCodeMaster";
            // Same paging and ordering as the customer and supplier lookups, with Code as key and
            // sort column.
            defaultSearch.Criteria.DetailViewName = "";
            defaultSearch.Criteria.TopN = 100;
            defaultSearch.Criteria.AutoSearchLength = 0;
            defaultSearch.Criteria.KeyColumnName = "Code";
            defaultSearch.Criteria.ForeignKeyColumnName = "";
            defaultSearch.Criteria.OrderByColumnName = "Code";
            defaultSearch.Criteria.AllowAdd = false;
            defaultSearch.Criteria.AllowEnquiry = false;
            defaultSearch.Criteria.AllowModify = false;
            defaultSearch.Criteria.AllowExport = false;
            defaultSearch.Criteria.OrderByColumnName = "Code";
            defaultSearch.Criteria.OrderByClause = "Code ASC";

            // Columns Setup
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Code", "Project Code", true, true, true, false));
            // Projects show only code, description and Blocked; there are no contact or
            // user-defined columns.
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Description", "Project Description", true, true, true, false));
            // Blocked keeps the same flag pattern here as in the other lookups.
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Blocked", "Blocked", true, false, false, false));

            // Diplay Search
            string project = defaultSearch.ShowSearchForm(true);

            // Error Handling
            if (defaultSearch.ErrorText != string.Empty)
            {
                // Notify of errors
                if (defaultSearch.ErrorText != string.Empty)
                {
                    // An error reported by the search turns into an exception, so callers never
                    // get a value from a failed project search.
                    throw new Exception(defaultSearch.ErrorText);
                }
            }

            // Returned unchanged from ShowSearchForm.
            return project;

        }

        // GL Account Default Search
        public string GeneralLedgerLookup(out string Description)
        {
            // Unlike the other three lookups, this one also gives the caller a description through
            // an out parameter.
            Search defaultSearch = new Search();

            // Set up database connection
            PastelDatabaseConnection databaseConnection = new PastelDatabaseConnection();
            // Same connection setup as the other lookups, using the stored connection string.
            databaseConnection.ConnectionString = _connStr;

            // Set up user permissions
            defaultSearch.UserId = _userId;

            //Search Properties          
            defaultSearch.SearchType = 100;

            // Assign database connection to search
            defaultSearch.DatabaseConnection = databaseConnection;

            // Language Changes
            defaultSearch.Language.FormCaption = "General Ledger Account Search";
            defaultSearch.Language.ShowAllButtonCaption = "Display All GL Accounts";
            defaultSearch.Language.SearchActionGroupCaption = "GL Account Actions";

            // Search Criteria
            defaultSearch.Criteria.MasterViewName = "vwGLZoomMaster";
            defaultSearch.Criteria.DetailViewName = "";
            defaultSearch.Criteria.TopN = 100;
            defaultSearch.Criteria.AutoSearchLength = 0;
            // The key and sort column is Account here, not Code, so the returned string comes from
            // the Account column.
            defaultSearch.Criteria.KeyColumnName = "Account";
            // Only this lookup sets DescriptionColumnName; the Description read after the form
            // closes comes from this search.
            defaultSearch.Criteria.DescriptionColumnName = "Description";
            defaultSearch.Criteria.ForeignKeyColumnName = "";
            defaultSearch.Criteria.OrderByColumnName = "Account";
            defaultSearch.Criteria.AllowAdd = false;
            defaultSearch.Criteria.AllowEnquiry = false;
            defaultSearch.Criteria.AllowModify = false;
            defaultSearch.Criteria.AllowExport = false;
            defaultSearch.Criteria.OrderByColumnName = "Account";
            defaultSearch.Criteria.OrderByClause = "Account ASC";

            // Columns Setup
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Account", "Account Code", true, true, true, false));
            // Financial category and external reference appear only in the ledger lookup.
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Description", "Description", true, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("FinancialCategory", "Financial Category", true, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("ExternalReference", "External Reference", true, true, true, false));
            defaultSearch.AddMasterColumn(defaultSearch.NewSearchColumn("Blocked", "Blocked", true, false, false, false));

            // Diplay Search
            string GlAcc = defaultSearch.ShowSearchForm(true);
            // Description is assigned before the error check, so the out parameter is set before
            // any exception can be thrown below.
            Description = defaultSearch.Description;

            // Error Handling
            if (defaultSearch.ErrorText != string.Empty)
            {
                // Notify of errors
                if (defaultSearch.ErrorText != string.Empty)
                {
                    // Raised after Description has been assigned, with the search's error text as
                    // the message.
                    throw new Exception(defaultSearch.ErrorText);
                }
            }

            // Returns the value from ShowSearchForm as is; the matching description has already
            // gone out through Description.
            return GlAcc;
        }
    }
}
