/*
 * Copies tax rates, mobile groups and mobile users from the shared iPastel source into local
 * VistaDB tables, tracking each row with an ActionIND flag, then sends pending rows to a web API
 * and finally marks them sent. Each refresh method first drops leftover 'A' rows and marks every
 * row 'D'. It then walks the source so each key it finds becomes 'A' (inserted), 'U' (changed now,
 * or changed earlier and still pending) or 'S' (unchanged), leaving 'D' only on rows the source no
 * longer returns. generateTaxXML and the upload methods read every row not flagged 'S';
 * updateActionIND, run after them, deletes 'D' rows and flags all others 'S', while debtor
 * permissions are flagged 'S' batch by batch as each POST succeeds. All state is static:
 * generalConn and iPastel must be assigned before any call, and every HTTP call builds its own
 * HttpClient with Basic credentials against _APIDestination and blocks on .Result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using VistaDB.Provider;
using Dapper;

namespace Integrator
{
    /// <summary>
    /// Every member is static, so all callers share one connection, one data source and one company
    /// name; nothing in the class locks them.
    /// </summary>
    class GeneralUtility
    {
        #region General

        public static string vistaDBConnectionString { get; set; }
        /// <summary>
        /// Overwritten from iPastel.CompanyName each time refreshTaxRates runs.
        /// </summary>
        public static string CompanyName { get; set; }
        /// <summary>
        /// Shared by every query in the class and must be assigned before any method runs; only
        /// updateActionIND opens it explicitly when it is closed.
        /// </summary>
        public static VistaDBConnection generalConn;
        /// <summary>
        /// Supplies the tax, mobile group and mobile user tables that the refresh methods compare
        /// against; it must be set before those methods are called.
        /// </summary>
        public static Edge_Data.IPastelData iPastel;
        #endregion

        #region API
        //---API---//
        internal static Uri _APIDestination = new Uri("https://api.vendor.example/webapi/api/");

        #endregion

        #region Upload Methods

        //Tax Rates
        internal static void refreshTaxRates()
        {
            //Clean up table
            var cleanUp = generalConn.Execute("DELETE from eTaxRate WHERE ActionIND = 'A'");
            // The delete above removes rows still 'A' from an earlier refresh, so they are
            // re-inserted fresh below if the source still has them. Codes still 'U' are captured
            // before the blanket update overwrites the flag, so an unchanged row whose earlier
            // change has not gone out yet can return to 'U' rather than 'S'.
            var pendingCodes = generalConn.Query<string>("SELECT TaxCode FROM eTaxRate WHERE ActionIND = 'U'").ToList();
            // Every row starts as 'D'; the loop resets each code it finds in the source, so a row
            // the source no longer returns stays 'D'. generateTaxXML then reports it as deleted,
            // and updateActionIND later removes it.
            var updPast = generalConn.Execute("UPDATE eTaxRate SET ActionIND = 'D'");

            //Insert or Update Data
            DataTable dtTaxData = iPastel.getTax("");
            string taxCode = "";
            // Refreshing the company name here is a side effect that other code reading
            // CompanyName depends on running this method first.
            CompanyName = iPastel.CompanyName;

            // Read after the 'D' update, so this is the whole table with every flag 'D'. Dapper
            // buffers the result by default, so the loop searches this snapshot; rows inserted
            // during the loop are not in it.
            var rateRows = generalConn.Query<TaxRate>("SELECT * FROM eTaxRate");

            TaxRate rate;

            foreach (DataRow dr in dtTaxData.Rows)
            {
                taxCode = dr[0].ToString();
                // SingleOrDefault returns null when no local row has this code and throws if two
                // local rows share it, so codes must be unique in eTaxRate. The match is exact and
                // case-sensitive, and the source code is not trimmed.
                rate = rateRows.SingleOrDefault(taxRate => taxRate.TaxCode == taxCode);

                if (rate != null) //Tax code exists - update
                {
                    // A change to description or rate marks the row 'U'. Otherwise it returns to
                    // 'S' (or stays 'U' if an earlier change is still unsent). Descriptions are trimmed on both
                    // write and compare, so trailing padding alone is not seen as a change.
                    if (rate.Description != dr[1].ToString().TrimEnd() || rate.Rate != Convert.ToDouble(dr[2]))
                    {
                        // The rate test above is exact double equality. For example, a stored 15
                        // against a source 15.0000001 counts as a change and marks the row 'U'.
                        var updRateData = generalConn.Execute("UPDATE eTaxRate SET Description = @desc, Rate = @rate, ActionIND = 'U' WHERE TaxCode = @code", new
                        {
                            desc = dr[1].ToString().TrimEnd(),
                            rate = Convert.ToDouble(dr[2]),
                            code = taxCode
                        });
                    }
                    else //No data change - skip
                    {
                        // Example: code 01 was 'U' before this refresh and is unchanged now, so it
                        // is in pendingCodes and goes back to 'U'. Code 02 was 'S' and is
                        // unchanged, so it becomes 'S' and is left out of the next upload.
                        var skipRateData = generalConn.Execute("UPDATE eTaxRate SET ActionIND = @ind WHERE TaxCode = @code", new
                        {
                            ind = pendingCodes.Contains(taxCode) ? "U" : "S",
                            code = taxCode
                        });
                    }
                }
                else //Tax code does not exist - Insert
                {
                    // Positional VALUES, so the table's columns must be code, description, rate
                    // and action indicator in that order. An 'A' row still present at the next
                    // refresh is deleted and inserted again from the source.
                    var insAcc = generalConn.Execute("INSERT INTO eTaxRate VALUES (@code, @desc, @rate, 'A')", new
                    {
                        code = taxCode,
                        desc = dr[1].ToString().TrimEnd(),
                        rate = Convert.ToDouble(dr[2])
                    });
                }
            }
        }


        /// <summary>
        /// Same A/U/D/S cycle as refreshTaxRates, keyed by an integer ID and comparing only the
        /// description.
        /// </summary>
        internal static void refreshMobileGroups()
        {
            //Clean up table
            var cleanUp = generalConn.Execute("DELETE FROM eMobileGroup WHERE ActionIND = 'A'");
            // IDs still 'U' are saved before the blanket 'D' update, so unchanged groups with a
            // pending change keep 'U'.
            var pendingGroupIDs = generalConn.Query<int>("SELECT ID FROM eMobileGroup WHERE ActionIND = 'U'").ToList();
            var updPast = generalConn.Execute("UPDATE eMobileGroup SET ActionIND = 'D'");

            //Insert or Update Data
            DataTable dtGroupData = iPastel.getMobileGroups();

            // Every row was just set to 'D', so the <> 'S' filter keeps them all; this is the full
            // local table.
            var rateRows = generalConn.Query<MobileGroup>("SELECT * FROM eMobileGroup WHERE ActionIND <> 'S'");

            MobileGroup mobGroup;

            foreach (DataRow dr in dtGroupData.Rows)
            {
                // (int)dr[0] unboxes, so column 0 must hold a boxed int exactly; a long, a short
                // or DBNull throws InvalidCastException. SingleOrDefault also throws if two local
                // rows share the ID.
                mobGroup = rateRows.SingleOrDefault(item => item.ID == (int)dr[0]);

                if (mobGroup != null) //Code exists - update
                {
                    // Only the description decides whether a group changed. The source side is
                    // trimmed of trailing spaces here, and the stored side was trimmed when
                    // written, so padding alone is not a change.
                    if (mobGroup.Description != dr[1].ToString().TrimEnd())
                    {
                        var updRateData = generalConn.Execute("UPDATE eMobileGroup SET Description = @desc, ActionIND = 'U' WHERE ID = @id", new
                        {
                            desc = dr[1].ToString().TrimEnd(),
                            id = (int)dr[0]
                        });
                    }
                    else //No data change - skip
                    {
                        var skipRateData = generalConn.Execute("UPDATE eMobileGroup SET ActionIND = @ind WHERE ID = @id", new
                        {
                            ind = pendingGroupIDs.Contains((int)dr[0]) ? "U" : "S",
                            id = (int)dr[0]
                        });
                    }
                }
                else //Code does not exist - Insert
                {
                    // Positional insert: the column order must be ID, description, action
                    // indicator.
                    var insAcc = generalConn.Execute("INSERT INTO eMobileGroup VALUES(@id, @desc, 'A')", new
                    {
                        id = (int)dr[0],
                        desc = dr[1].ToString().TrimEnd()
                    });
                }
            }
        }


        /// <summary>
        /// Same cycle for mobile users. Source columns are 0 ID, 1 GUID, 2 description, 3 email, 4
        /// mobile, 5 active, 6 group ID and 7 sales code.
        /// </summary>
        internal static void refreshMobileUsers()
        {
            //Clean up table
            var cleanUp = generalConn.Execute("DELETE FROM eMobileUser WHERE ActionIND = 'A'");
            var pendingUserIDs = generalConn.Query<int>("SELECT ID FROM eMobileUser WHERE ActionIND = 'U'").ToList();
            var updPast = generalConn.Execute("UPDATE eMobileUser SET ActionIND = 'D'");

            //Insert or Update Data
            DataTable dt = iPastel.getMobileUsers();

            // As in refreshMobileGroups, this snapshot holds every row, since all were just
            // flagged 'D'.
            var rateRows = generalConn.Query<MobileUser>("SELECT * FROM eMobileUser WHERE ActionIND <> 'S'");

            MobileUser mobUser;

            foreach (DataRow dr in dt.Rows)
            {
                mobUser = rateRows.SingleOrDefault(item => item.ID == (int)dr[0]);

                if (mobUser != null) //Code exists - update
                {
                    // Six fields are compared, but the GUID in column 1 is not. A row whose only
                    // difference is its GUID takes the skip path and keeps its stored GUID.
                    // (bool)dr[5] and (int)dr[6] unbox, so they throw if those columns hold DBNull
                    // or another type.
                    if (mobUser.Description != dr[2].ToString().TrimEnd() ||
                        mobUser.Email != dr[3].ToString().TrimEnd() ||
                        mobUser.Mobile != dr[4].ToString().TrimEnd() ||
                        mobUser.Active != (bool)dr[5] ||
                        mobUser.GroupID != (int)dr[6] ||
                        mobUser.SalesCode != dr[7].ToString().TrimEnd()) //Check data changes
                    {
                        // When any compared field differs, every field, including the GUID, is
                        // overwritten from the source and the row is flagged 'U'.
                        var updRateData = generalConn.Execute(
                        @"
UPDATE eMobileUser 
SET GUID = @guid, Description = @desc, Email = @email, Mobile = @mobile, 
Active = @active, GroupID = @grpID, ActionIND = 'U', SalesCode = @salescode 
WHERE ID = @id",
                        new
                        {
                            guid = dr[1].ToString().TrimEnd(),
                            desc = dr[2].ToString().TrimEnd(),
                            email = dr[3].ToString().TrimEnd(),
                            mobile = dr[4].ToString().TrimEnd(),
                            active = (bool)dr[5],
                            grpID = (int)dr[6],
                            salescode = dr[7].ToString().TrimEnd(),
                            id = (int)dr[0]
                        });
                    }
                    else //No data change - skip
                    {
                        var skipRateData = generalConn.Execute("UPDATE eMobileUser SET ActionIND = @ind WHERE ID = @id", new
                        {
                            ind = pendingUserIDs.Contains((int)dr[0]) ? "U" : "S",
                            id = (int)dr[0]
                        });
                    }
                }
                else //Code does not exist - Insert
                {
                    // Positional VALUES: the table's column order must match, with the action
                    // indicator eighth and the sales code last.
                    var insAcc = generalConn.Execute("INSERT INTO eMobileUser VALUES (@id, @guid, @desc, @email,@mobile,@active, @grpID, 'A', @salescode)",
                        new
                        {
                            id = (int)dr[0],
                            guid = dr[1].ToString().TrimEnd(),
                            desc = dr[2].ToString().TrimEnd(),
                            email = dr[3].ToString().TrimEnd(),
                            mobile = dr[4].ToString().TrimEnd(),
                            active = (bool)dr[5],
                            grpID = (int)dr[6],
                            salescode = dr[7].ToString().TrimEnd()
                        });
                }
            }
        }
        #endregion

        #region XML Methods
        //---XML---//
        internal static void generateTaxXML(Edge1XML.Store store)
        {
            // Reset on every row, so it reflects only the current row's indicator.
            bool deleted = false;

            // Rows flagged 'A', 'U' or 'D' are passed to the store; 'S' rows are left out.
            var rateRows = generalConn.Query<TaxRate>("SELECT * FROM eTaxRate WHERE ActionIND <> 'S'");

            foreach (TaxRate item in rateRows)
            {
                // Only 'D' becomes a deletion. 'A' and 'U' rows both go out with deleted false, so
                // the store receives new and changed rates the same way.
                if (item.ActionIND == "D")
                {
                    deleted = true;
                }
                else
                {
                    deleted = false;
                }
                // The arguments after the deleted flag are the same literal values for every rate.
                store.AddTax(item.TaxCode, item.Description, item.Rate, deleted, "StringDefault", "StringDefault", false, 0);
            }
        }
        #endregion

        #region Upload Data Methods

        /// <summary>
        /// Posts every mobile user not flagged 'S' in one JSON request and returns a status
        /// message. It changes no ActionIND itself, so the flags stay as they are until
        /// updateActionIND runs.
        /// </summary>
        internal static string uploadMobileUsers(int comID, string userName, string password)
        {
            string response = "";

            // ToList runs the query before the request is built, so the whole pending set is in
            // memory and sent at once.
            var mobileUserItems = generalConn.Query<MobileUser>("SELECT * FROM eMobileUser WHERE ActionIND <> 'S'").ToList();

            using (var client = new HttpClient())
            {
                client.BaseAddress = _APIDestination;
                // The Basic credential is the ASCII bytes of the literal prefix, the user name, a
                // colon and the password, Base64 encoded. Encoding.ASCII turns any non-ASCII
                // character in either value into '?'.
                var byteArray = Encoding.ASCII.GetBytes("<S>" + userName + ":" + password);
                var header = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                client.DefaultRequestHeaders.Authorization = header;
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // comID goes in the query string. Because the base address ends in a slash, this
                // relative path is appended after its last segment rather than replacing it.
                var fullAPI = "users/postusers/?CompanyID=" + comID;

                // .Result blocks until the request completes. A network failure or timeout
                // surfaces here as an AggregateException, not as a returned message.
                var result = client.PostAsJsonAsync(fullAPI, mobileUserItems).Result;

                if (result.IsSuccessStatusCode)
                {
                    //Check for error in content (SP exception - low levels of logical error controll)
                    var jsSerializer = new JavaScriptSerializer();

                    String reinovoeTimelineEntryString = result.Content.ReadAsStringAsync().Result.ToString();

                    // The body is parsed as a JSON object into a string dictionary. A body without
                    // an ErrorNumber key makes the indexer on the next line throw
                    // KeyNotFoundException.
                    var contentResult = jsSerializer.Deserialize<Dictionary<string, string>>(reinovoeTimelineEntryString);

                    // A success status alone is not enough, because the service reports its own
                    // errors through ErrorNumber. Anything but "0" returns the raw body as the
                    // message.
                    if (contentResult["ErrorNumber"].ToString() == "0")
                    {
                        response = "Mobile users successfully uploaded.";
                    }
                    else
                    {
                        response = reinovoeTimelineEntryString;
                    }
                }
                else
                {
                    // A failed status becomes a returned message instead of an exception, so
                    // callers must inspect the string to tell success from failure.
                    response = "Mobile user upload failed with the following error: " + result.StatusCode + " " + result.ReasonPhrase;
                }
            }

            return response;
        }


        /// <summary>
        /// Sends the store settings as one JSON object. The parameters are copied onto a
        /// StoreSettings instance, whose public property names become the JSON field names.
        /// </summary>
        internal static string uploadStore(int comID, string userName, string password, int priceList, string storeFullName, string accountingPackage, string serialNumber, bool SendStatementData, bool SendDashboardData, string norsaToServiceKey, string CompanyInfo1, string CompanyInfo2, string CompanyInfo3, string CompanyInfo4, string CompanyInfo5, bool GDPRActive)
        {
            string response = "";

            StoreSettings store = new StoreSettings();

            store.CompanyName = storeFullName;
            store.AccountingPackage = accountingPackage;
            store.SerialNumber = serialNumber;
            store.PriceList = priceList;
            store.Statements = SendStatementData;
            store.Dashboards = SendDashboardData;
            store.NorsaToServiceKey = norsaToServiceKey;
            // RemoveStatementData always takes the same value as Statements.
            store.RemoveStatementData = SendStatementData;

            // This is an exact, case-sensitive match; any other package leaves UseNewPricing at
            // its default of false.
            if (accountingPackage == "Evolution")
            {
                store.UseNewPricing = true;
            }

            //Set custom fields
            store.CompanyInfo1 = CompanyInfo1;
            store.CompanyInfo2 = CompanyInfo2;
            store.CompanyInfo3 = CompanyInfo3;
            store.CompanyInfo4 = CompanyInfo4;
            store.CompanyInfo5 = CompanyInfo5;

            //Set Integrator version
            Assembly assem = Assembly.GetExecutingAssembly();
            // Reads the file version resource of the running assembly from its path on disk, so
            // assem.Location must name an existing file.
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(assem.Location);
            store.IntegratorDLLVersion = info.FileVersion;

            //Set GDPR
            store.GDPRActive = GDPRActive;

            using (var client = new HttpClient())
            {
                client.BaseAddress = _APIDestination;
                var byteArray = Encoding.ASCII.GetBytes("<S>" + userName + ":" + password);
                var header = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                client.DefaultRequestHeaders.Authorization = header;
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var fullAPI = "store/update/?CompanyID=" + comID;

                // Both handlers rethrow with the original stack, so any exception from the request
                // or from parsing the reply reaches the caller. Only a failed status or a non-zero
                // ErrorNumber is turned into a returned message.
                try
                {
                    var result = client.PostAsJsonAsync(fullAPI, store).Result;

                    if (result.IsSuccessStatusCode)
                    {
                        var jsSerializer = new JavaScriptSerializer();

                        String erinovoeTimelineEntryString = result.Content.ReadAsStringAsync().Result.ToString();

                        var contentResult = jsSerializer.Deserialize<Dictionary<string, string>>(erinovoeTimelineEntryString);

                        if (contentResult["ErrorNumber"].ToString() == "0")
                        {
                            response = "Store details successfully uploaded.";
                        }
                        else
                        {
                            response = erinovoeTimelineEntryString;
                        }
                    }
                    else
                    {
                        response = "Store details upload failed with the following error: " + result.StatusCode + " " + result.ReasonPhrase;
                    }
                }

                catch (OperationCanceledException)
                {
                    throw;
                }

                catch (Exception)
                {
                    throw;
                }
            }

            return response;
        }


        /// <summary>
        /// Posts every tax rate not flagged 'S', so 'A', 'U' and 'D' rows alike go in one JSON
        /// request, each object carrying its ActionIND. No local flag is changed here.
        /// </summary>
        internal static string uploadTax(int comID, string userName, string password)
        {
            string response = "";

            var taxData = generalConn.Query<TaxRate>("SELECT * FROM eTaxRate WHERE ActionIND <> 'S'").ToList();

            using (var client = new HttpClient())
            {
                client.BaseAddress = _APIDestination;
                var byteArray = Encoding.ASCII.GetBytes("<S>" + userName + ":" + password);
                var header = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                client.DefaultRequestHeaders.Authorization = header;
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var fullAPI = "tax/post/?CompanyID=" + comID;

                // .Result blocks, so transport failures throw an AggregateException from this
                // line.
                var result = client.PostAsJsonAsync(fullAPI, taxData).Result;

                if (result.IsSuccessStatusCode)
                {
                    //Check for error in content (SP exception - low levels of logical error controll)
                    var jsSerializer = new JavaScriptSerializer();

                    String reinovoeTimelineEntryString = result.Content.ReadAsStringAsync().Result.ToString();

                    var contentResult = jsSerializer.Deserialize<Dictionary<string, string>>(reinovoeTimelineEntryString);

                    if (contentResult["ErrorNumber"].ToString() == "0")
                    {
                        response = "Tax data successfully uploaded.";
                    }
                    else
                    {
                        response = reinovoeTimelineEntryString;
                    }
                }
                else
                {
                    response = "Tax upload failed with the following error: " + result.StatusCode + " " + result.ReasonPhrase;
                }
            }

            return response;
        }


        /// <summary>
        /// Sends pending debtor permissions in batches of at most 100, relying on each successful
        /// batch flagging its own rows 'S' so that the next query moves on.
        /// </summary>
        internal static string uploadDebtorPermissions(int comID, string userName, string password)
        {
            int batch = 100; //Rows to process at the time
            string _response = "";

            // ID is aliased to DebtorPermissionID so Dapper maps it onto that property. This first
            // query is used only for its count.
            var permissions = generalConn.Query<DebtorPermission>("SELECT ID AS DebtorPermissionID, DebtorID, PermissionType, ActionIND FROM eDebtorPermission WHERE ActionIND <> 'S' ORDER BY ID").ToList();

            if (permissions.Count > 0)
            {
                int iterations = 0;

                // Integer division: 250 pending rows give 2, so the loop below runs 3 times. 100
                // rows give 1 and two passes, the second finding nothing. 99 rows give 0 and take
                // the single-batch path.
                iterations = permissions.Count / batch;

                List<DebtorPermission> permissionBatch = new List<DebtorPermission>();

                //Only one iteration
                if (iterations == 0)
                {
                    //Clear data from list
                    permissionBatch.Clear();

                    //Populate list
                    permissionBatch = generalConn.Query<DebtorPermission>("SELECT TOP " + batch + " ID AS DebtorPermissionID, DebtorID, PermissionType, ActionIND FROM eDebtorPermission WHERE ActionIND <> 'S' ORDER BY ID").ToList();

                    // With fewer than 100 pending rows, one TOP query picks them all up, and that
                    // batch's message is returned.
                    _response = processDebtorPermissionsBatch(comID, userName, password, permissionBatch);
                }
                else
                {
                    // Each pass queries the first 100 pending rows by ID instead of paging with an
                    // offset. A successful batch flags its rows 'S', so the next query starts
                    // after them: pending IDs 1-250 give batches 1-100, 101-200 and 201-250. If a
                    // batch fails, its rows stay pending and the next pass sends the same rows
                    // again.
                    for (int x = 0; x < iterations + 1; x++)
                    {
                        //Clear data from list
                        permissionBatch.Clear();

                        //Populate list
                        permissionBatch = generalConn.Query<DebtorPermission>("SELECT TOP " + batch + " ID AS DebtorPermissionID, DebtorID, PermissionType, ActionIND FROM eDebtorPermission WHERE ActionIND <> 'S' ORDER BY ID").ToList();

                        // Covers the extra pass: when the count is an exact multiple of 100, the
                        // last query finds nothing and no empty request is sent.
                        if (permissionBatch.Count > 0)
                        {
                            // Each batch overwrites _response, so the returned text reflects only
                            // the last batch sent.
                            _response = processDebtorPermissionsBatch(comID, userName, password, permissionBatch);
                        }

                    }
                }
            }

            // Stays empty when no permissions were pending.
            return _response;
        }


        /// <summary>
        /// Posts one batch and, only on full success, flags it sent locally. data must be non-empty
        /// and ordered by ascending ID, which the caller's ORDER BY ID provides.
        /// </summary>
        internal static string processDebtorPermissionsBatch(int comID, string userName, string password, List<DebtorPermission> data)
        {
            string response = "";

            using (var client = new HttpClient())
            {
                // Three minutes, longer than HttpClient's default of 100 seconds.
                client.Timeout = TimeSpan.FromMinutes(3);
                client.BaseAddress = _APIDestination;
                var byteArray = Encoding.ASCII.GetBytes("<S>" + userName + ":" + password);
                var header = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                client.DefaultRequestHeaders.Authorization = header;
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var fullAPI = "Customers/UploadCustomerPermission/?CompanyID=" + comID;

                var result = client.PostAsJsonAsync(fullAPI, data).Result;

                if (result.IsSuccessStatusCode)
                {
                    //Check for error in content (SP exception - low levels of logical error controll)
                    var jsSerializer = new JavaScriptSerializer();

                    String reinovoeTimelineEntryString = result.Content.ReadAsStringAsync().Result.ToString();

                    var contentResult = jsSerializer.Deserialize<Dictionary<string, string>>(reinovoeTimelineEntryString);

                    if (contentResult["ErrorNumber"].ToString() == "0")
                    {
                        //All good - Update local status indicator
                        int lastID = 0;
                        // Last() throws on an empty list. In an ascending batch the last item
                        // holds the highest ID.
                        lastID = data.Last().DebtorPermissionID;

                        // Flags by ID range rather than by list. With IDs 1-100 sent, every
                        // pending row with ID <= 100 becomes 'S', so the next TOP query in
                        // uploadDebtorPermissions starts at 101.
                        var refreshDebtorRows = generalConn.Execute("UPDATE eDebtorPermission SET ActionIND = 'S' WHERE ID <= @LastID AND ActionIND <> 'S'", new
                        {
                            LastID = lastID
                        });

                        response = "Debtor permission data successfully uploaded.";
                    }
                    else
                    {
                        response = reinovoeTimelineEntryString;
                    }
                }
                else
                {
                    response = "Debtor permission upload failed with the following error: " + result.StatusCode + " " + result.ReasonPhrase;
                }
            }

            return response;
        }


        //---------------------//

        internal static void updateActionIND()
        {
            // Opens the shared connection if it is closed and leaves it open afterwards.
            if (generalConn.State == System.Data.ConnectionState.Closed)
            {
                generalConn.Open();
            }

            // Table names are read from the [database schema] table filtered on typeid = 1, and
            // each is trimmed before use.
            var tableNames = generalConn.Query<string>("select name from [database schema] where typeid = 1");
            foreach (string item in tableNames)
            {
                // Tables whose name contains "Pastel" (case-sensitive) and the three named tables
                // are skipped. Every other listed table must have an ActionIND column, or the
                // statements below throw.
                if (!item.Contains("Pastel") && item.Trim() != "eSetup" && item.Trim() != "eStoreDetails" && item.Trim() != "eRefreshLog")
                {
                    //Set ActionIND
                    string tableName = "[" + item.Trim().Replace("]", "]]") + "]";
                    // 'D' rows are deleted before the blanket update; in the other order they
                    // would become 'S' and stay in the table. Closing brackets are doubled so the
                    // bracket-quoted name stays a single identifier.
                    var cleanXDStock = generalConn.Execute("DELETE FROM " + tableName + " WHERE ActionIND = 'D'");
                    // Every remaining row, including 'A' and 'U', becomes 'S'. This must follow
                    // the uploads that read non-'S' rows: run before them, those changes would no
                    // longer be selected.
                    var flagSentStock = generalConn.Execute("UPDATE " + tableName + " SET ActionIND = 'S'");
                }
            }
        }


        /// <summary>
        /// Inserts or updates the eStoreDetails row keyed by xStoreValues.StoreID.
        /// </summary>
        internal static void saveStoreDetails(EdgeXmlResponseValues xStoreValues, int priceList, string serialNumber, bool sendStatement, bool sendDashboard, int accountingUser, string norsaToServiceKey)
        {
            // The CASE turns the count into a boolean: 0 matching rows gives true (insert) and any
            // other count gives false (update). A count query returns one row, which
            // FirstOrDefault reads.
            var noStore = generalConn.Query<bool>("select case count(storeID) when 0 then true else false end as noStore from eStoreDetails where storeID = @id", new { id = xStoreValues.StoreID }).FirstOrDefault();

            // On insert, both the username and password columns are filled from StoreShortName,
            // and active is set true. The update branch leaves those three columns unchanged and
            // rewrites only the settings.
            if (noStore)
            {
                //Insert Row
                var insStore = generalConn.Execute(@"
INSERT INTO eStoreDetails 
    (StoreID, username, password, FullStoreName, active, DefaultPriceList, Serial, SendStatementData, SendDashboardData, AccountingUser, NorsaToServiceKey) 
VALUES 
    (@comID, @userName, @password, @fullName, true, @PriceList, @SerialNumber,  @SendStatementData, @SendDashboardData, @AccountingUser, @NorsaToServiceKey)
", new
                {
                    comID = xStoreValues.StoreID,
                    userName = xStoreValues.StoreShortName,
                    password = xStoreValues.StoreShortName,
                    fullName = xStoreValues.StoreName,
                    PriceList = priceList,
                    SerialNumber = serialNumber,
                    SendStatementData = sendStatement,
                    SendDashboardData = sendDashboard,
                    AccountingUser = accountingUser,
                    NorsaToServiceKey = norsaToServiceKey
                });
            }
            else
            {
                //Update Row

                var updStore = generalConn.Execute(@"
UPDATE eStoreDetails SET 
    FullStoreName = @fullName, 
    DefaultPriceList = @PriceList, 
    Serial = @SerialNumber,
    SendStatementData = @SendStatementData,
    SendDashboardData = @SendDashboardData, 
    AccountingUser = @AccountingUser,
    NorsaToServiceKey = @NorsaToServiceKey
WHERE StoreID = @comID
", new
                {
                    fullName = xStoreValues.StoreName,
                    comID = xStoreValues.StoreID,
                    PriceList = priceList,
                    SerialNumber = serialNumber,
                    SendStatementData = sendStatement,
                    SendDashboardData = sendDashboard,
                    AccountingUser = accountingUser,
                    NorsaToServiceKey = norsaToServiceKey
                });
            }
        }

        /// <summary>
        /// A GET with no body. It uses the same ErrorNumber handling as the uploads and returns a
        /// message rather than throwing.
        /// </summary>
        internal static string flagUploadComplete(int comID, string userName, string password)
        {

            //---NOTIFY SERVER UPLOAD COMPLETE---//
            string response = "";

            using (var client = new HttpClient())
            {
                client.BaseAddress = _APIDestination;
                var byteArray = Encoding.ASCII.GetBytes("<S>" + userName + ":" + password);
                var header = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                client.DefaultRequestHeaders.Authorization = header;
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var fullAPI = "store/FlagUploadComplete/?CompanyID=" + comID;

                // .Result blocks; transport errors surface as an AggregateException rather than a
                // message.
                var result = client.GetAsync(fullAPI).Result;

                if (result.IsSuccessStatusCode)
                {

                    //Check for error in content (SP exception - low levels of logical error controll)
                    var jsSerializer = new JavaScriptSerializer();

                    String reinovoeTimelineEntryString = result.Content.ReadAsStringAsync().Result.ToString();

                    var contentResult = jsSerializer.Deserialize<Dictionary<string, string>>(reinovoeTimelineEntryString);

                    if (contentResult["ErrorNumber"].ToString() == "0")
                    {
                        response = "Upload complete flag sent.";
                    }
                    else
                    {
                        response = reinovoeTimelineEntryString;
                    }
                }
                else
                {
                    response = "Upload complete flag failed with the following error: " + result.StatusCode + " " + result.ReasonPhrase;
                }
            }

            return response;
        }

        /// <summary>
        /// Unlike the other calls, this one reports failure by throwing: a failed status or a
        /// non-zero ErrorNumber raises an Exception carrying the status or the raw body. On success
        /// it returns nothing.
        /// </summary>
        internal static void removeStoreOnServer(int comID, string userName, string password)
        {
            using (var client = new HttpClient())
            {
                client.BaseAddress = _APIDestination;
                var byteArray = Encoding.ASCII.GetBytes("<S>" + userName + ":" + password);
                var header = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                client.DefaultRequestHeaders.Authorization = header;
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var fullAPI = "store/FlagToDelete/?CompanyID=" + comID;

                // Sends an HTTP DELETE to the FlagToDelete path.
                var result = client.DeleteAsync(fullAPI).Result;

                if (result.IsSuccessStatusCode)
                {
                    //Check for error in content (SP exception - low levels of logical error controll)
                    var jsSerializer = new JavaScriptSerializer();

                    String reinovoeTimelineEntryString = result.Content.ReadAsStringAsync().Result.ToString();

                    var contentResult = jsSerializer.Deserialize<Dictionary<string, string>>(reinovoeTimelineEntryString);

                    if (contentResult["ErrorNumber"].ToString() != "0")
                    {
                        throw new Exception(reinovoeTimelineEntryString);
                    }
                }
                else
                {
                    throw new Exception("Upload complete flag failed with the following error: " + result.StatusCode + " " + result.ReasonPhrase);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Request body for uploadStore. PostAsJsonAsync serializes its public properties by name.
    /// </summary>
    class StoreSettings
    {
        public string CompanyName { get; set; }
        public int PriceList { get; set; }
        public string AccountingPackage { get; set; }
        public string SerialNumber { get; set; }
        public bool Statements { get; set; }
        public bool Dashboards { get; set; }
        public bool RemoveStatementData { get; set; }
        public string NorsaToServiceKey { get; set; }

        /// <summary>
        /// Backing field for UseNewPricing. It stays false unless uploadStore receives the
        /// "Evolution" package.
        /// </summary>
        private bool _UseNewPricing = false;

        public bool UseNewPricing
        {
            get
            {
                return this._UseNewPricing;
            }
            set
            {
                this._UseNewPricing = value;
            }
        }

        //Extra fields
        public string CompanyInfo1 { get; set; }
        public string CompanyInfo2 { get; set; }
        public string CompanyInfo3 { get; set; }
        public string CompanyInfo4 { get; set; }
        public string CompanyInfo5 { get; set; }
        /// <summary>
        /// Set by uploadStore from the executing assembly's file version.
        /// </summary>
        public string IntegratorDLLVersion { get; set; }
        public bool GDPRActive { get; set; }
    }

    class SalesRep
    {
        public string repCode { get; set; }
        public string repName { get; set; }
        public string actionIND { get; set; }
    }

    class DebtorCategory
    {
        public string catCode { get; set; }
        public string catDesc { get; set; }
        public string actionIND { get; set; }
    }
}
