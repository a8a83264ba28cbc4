/*
 * Mirrors debtor data from the source reached through iPastel into local VistaDB tables, then
 * replays the pending rows into a Store. The refresh and add methods compare source rows with the
 * local eDebtor, eDebtorCategory, eDebtorPermission, eDeliveryAddress and eSalesRep rows and tag
 * each one with an ActionIND: 'A' for new rows, 'U' (or 'A' for categories) for changed rows, 'S'
 * for unchanged rows and 'D' for rows to remove. The generate methods read back every row not
 * marked 'S' and pass it to the store, setting the delete flag for 'D' rows. All methods share the
 * static iPastel and debtorConn, which must be assigned before any call. Each refresh must run
 * before its matching generate method for its changes to go out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Edge_Data;
using Edge1XML;
using System.CodeDom;
using Dapper;
using PartnerAccountingCalcs;
using System.Security.Cryptography.X509Certificates;
using VistaDB.Provider;
using Edge_Data.Custom_Objects;
using Integrator.Data;

namespace Integrator
{
    /// <summary>
    /// All members are static, so the class works as a set of functions over the shared iPastel
    /// source and debtorConn connection. Reassigning either field changes the behaviour of every
    /// later call.
    /// </summary>
    class DebtorUtility
    {
        /// <summary>
        /// Source of the debtor, category, permission, delivery address, sales rep and statement
        /// data. Every refresh and add method reads through it, so each one throws if it is still
        /// null when called.
        /// </summary>
        public static IPastelData iPastel;
        public static String vistaDBConnectionString { get; set; }

        /// <summary>
        /// Local VistaDB connection used by every query through Dapper extension methods. The
        /// refresh methods call Query and Execute on it without opening it themselves. The generate
        /// methods, other than generateDebtorStatementXML, open it first if it is not already open
        /// and leave it open afterwards.
        /// </summary>
        public static VistaDBConnection debtorConn;

        //<remarks>This is used to check if the debtor is already loaded into the database (used to determine whether we should update existing, or add new)

        internal static Boolean debtorDoesExist(string debtorID)
        {
            //this is pretty dirty, because VistaDB does not have a native function to compare,so... been there, done that
            var result = debtorConn.Query<Boolean>("select case count(debtorID) when 0 then false else true end as debtorExists from eDebtor where debtorID = @id",
                new { id = debtorID }).FirstOrDefault();
            // The CASE turns the row count into a single true/false column that maps to Boolean,
            // and FirstOrDefault still gives false if no row comes back. refreshDebtor only
            // updates an existing row and addDebtor only inserts a new one, so this check decides
            // which of the two applies.
            return result;
        }

        //<summary>
        //Will read matching account specific info from the Pastel table and update the integrator table
        //</summary>
        //<returns>returns "done" if debtor is updated. returns the error text if something went wrong.</returns>
        internal static String refreshDebtor(string debtorID)
        {
            // Loads the source record with the same fixed flag arguments that addDebtor uses. A
            // failed lookup can show up as a non-empty DebtorError on the returned object, not
            // only as a null result.
            Edge_Data.Custom_Objects.Debtor iPastelDebtor = iPastel.getDebtor(debtorID, false, true, false);
            // Reads the local row for the same ID. With no match this is null, and the method ends
            // in the error branch even though the source lookup succeeded.
            Data.Debtor eDebtorDetail = debtorConn.Query<Data.Debtor>("SELECT * FROM eDebtor WHERE DebtorID = @id", new { id = debtorID }).FirstOrDefault();

            // Only this branch writes anything. It requires DebtorError to be exactly empty; a
            // null DebtorError does not equal "" and so also falls through to the else branch.
            if ((eDebtorDetail != null) && iPastelDebtor != null && iPastelDebtor.DebtorError == "")
            {
                // Any single differing field triggers a full-row update; no field is ever written
                // on its own. The ActionIND 'D' test makes a row already marked for deletion be
                // rewritten as 'U' even when every compared value matches. PriceList is converted
                // to Int16 before the comparison. CountryCode, Blocked, UserDefField,
                // CurrencyCode, AllowAccountPayments, Exempt, ExemptRef and DeliveryAddressID are
                // not compared, so a change in only those fields is not written until some
                // compared field also differs.
                if (eDebtorDetail.Description != iPastelDebtor.Description ||
                    eDebtorDetail.ContactName != iPastelDebtor.ContactName ||
                    eDebtorDetail.DebtorName != iPastelDebtor.ContactName ||
                    eDebtorDetail.EmailID != iPastelDebtor.EmailAddress ||
                    eDebtorDetail.ContactNumber != iPastelDebtor.Telephone ||
                    eDebtorDetail.FaxNo != iPastelDebtor.Fax ||
                    eDebtorDetail.MobileNo != iPastelDebtor.Mobile ||
                    eDebtorDetail.DelAddress1 != iPastelDebtor.Delivery1 ||
                    eDebtorDetail.DelAddress2 != iPastelDebtor.Delivery2 ||
                    eDebtorDetail.DelAddress3 != iPastelDebtor.Delivery3 ||
                    eDebtorDetail.DelAddress4 != iPastelDebtor.Delivery4 ||
                    eDebtorDetail.DelAddress5 != iPastelDebtor.Delivery5 ||
                    eDebtorDetail.PosAddress1 != iPastelDebtor.Postal1 ||
                    eDebtorDetail.PosAddress2 != iPastelDebtor.Postal2 ||
                    eDebtorDetail.PosAddress3 != iPastelDebtor.Postal3 ||
                    eDebtorDetail.PosAddress4 != iPastelDebtor.Postal4 ||
                    eDebtorDetail.PosAddress5 != iPastelDebtor.Postal5 ||
                    eDebtorDetail.VatOverrideFlag != iPastelDebtor.VatCode ||
                    eDebtorDetail.PriceList != Convert.ToInt16(iPastelDebtor.PriceList) ||
                    eDebtorDetail.LastInvDate != iPastelDebtor.LastInvDate ||
                    eDebtorDetail.LastPayDate != iPastelDebtor.LastPayDate ||
                    eDebtorDetail.LastInvAmt != iPastelDebtor.LastInvAmt ||
                    eDebtorDetail.LastPayAmt != iPastelDebtor.LastPayAmt ||
                    eDebtorDetail.CustomerTerms != iPastelDebtor.CustomerTerms ||
                    eDebtorDetail.CreditLimit != iPastelDebtor.CreditLimit ||
                    eDebtorDetail.CurrentBalance != iPastelDebtor.Current ||
                    eDebtorDetail.ThirtyBalance != iPastelDebtor.ThirtyDays ||
                    eDebtorDetail.SixtyBalance != iPastelDebtor.SixtyDays ||
                    eDebtorDetail.NinetyBalance != iPastelDebtor.NinetyDays ||
                    eDebtorDetail.OneTwentyBalance != iPastelDebtor.One20Days ||
                    eDebtorDetail.DrCategory != iPastelDebtor.Category ||
                    eDebtorDetail.SalesPerson != iPastelDebtor.SalesPerson ||
                    eDebtorDetail.ActionIND == "D" || //If an account is deleted in Pastel, we set an action D, because we need to push this through and not drop it
                    eDebtorDetail.StatementType != iPastelDebtor.StatementType ||
                    eDebtorDetail.DocDiscount != iPastelDebtor.DocDiscount ||
                    eDebtorDetail.OneFiftyBalance != iPastelDebtor.One50Days ||
                    eDebtorDetail.OneEightyBalance != iPastelDebtor.One80Days ||
                    eDebtorDetail.TaxReference != iPastelDebtor.TaxReference ||
                    eDebtorDetail.SalesThis01 != iPastelDebtor.SalesThis01 ||
                    eDebtorDetail.SalesThis02 != iPastelDebtor.SalesThis02 ||
                    eDebtorDetail.SalesThis03 != iPastelDebtor.SalesThis03 ||
                    eDebtorDetail.SalesThis04 != iPastelDebtor.SalesThis04 ||
                    eDebtorDetail.SalesThis05 != iPastelDebtor.SalesThis05 ||
                    eDebtorDetail.SalesThis06 != iPastelDebtor.SalesThis06 ||
                    eDebtorDetail.SalesThis07 != iPastelDebtor.SalesThis07 ||
                    eDebtorDetail.SalesThis08 != iPastelDebtor.SalesThis08 ||
                    eDebtorDetail.SalesThis09 != iPastelDebtor.SalesThis09 ||
                    eDebtorDetail.SalesThis10 != iPastelDebtor.SalesThis10 ||
                    eDebtorDetail.SalesThis11 != iPastelDebtor.SalesThis11 ||
                    eDebtorDetail.SalesThis12 != iPastelDebtor.SalesThis12 ||
                    eDebtorDetail.SalesThis13 != iPastelDebtor.SalesThis13 ||
                    eDebtorDetail.SalesLast01 != iPastelDebtor.SalesLast01 ||
                    eDebtorDetail.SalesLast02 != iPastelDebtor.SalesLast02 ||
                    eDebtorDetail.SalesLast03 != iPastelDebtor.SalesLast03 ||
                    eDebtorDetail.SalesLast04 != iPastelDebtor.SalesLast04 ||
                    eDebtorDetail.SalesLast05 != iPastelDebtor.SalesLast05 ||
                    eDebtorDetail.SalesLast06 != iPastelDebtor.SalesLast06 ||
                    eDebtorDetail.SalesLast07 != iPastelDebtor.SalesLast07 ||
                    eDebtorDetail.SalesLast08 != iPastelDebtor.SalesLast08 ||
                    eDebtorDetail.SalesLast09 != iPastelDebtor.SalesLast09 ||
                    eDebtorDetail.SalesLast10 != iPastelDebtor.SalesLast10 ||
                    eDebtorDetail.SalesLast11 != iPastelDebtor.SalesLast11 ||
                    eDebtorDetail.SalesLast12 != iPastelDebtor.SalesLast12 ||
                    eDebtorDetail.SalesLast13 != iPastelDebtor.SalesLast13)
                {
                    // Writes the source values over the local row and sets ActionIND to 'U', so
                    // generateDebtorXML picks the row up. String values lose trailing spaces, and
                    // a null UserDefField becomes an empty string. AllowAccountPayments is stored
                    // twice: as the boolean in AllowBusinessPaymentMethod, and as its ToString
                    // text ("True" or "False") in BusAccount. DebtorName receives ContactName,
                    // which matches the comparison above.
                    debtorConn.Execute(@"UPDATE eDebtor SET [Description] = @desc, [DrCategory] = @cat, [DebtorName] = @name,
                        [DelAddress1] = @del1 , [DelAddress2] = @del2, [DelAddress3] = @del3, [DelAddress4] = @del4 , [DelAddress5] = @del5,
                        [PosAddress1] = @pos1 , [PosAddress2] = @pos2, [PosAddress3] = @pos3, [PosAddress4] = @pos4, [PosAddress5] = @pos5,
                        [CountryCode] = @country, [MobileNo] = @cell, [FaxNo] = @fax, [ContactNumber] = @contactNum, [PriceList] = @pList,
                        [EmailID] = @email, [VatOverrideFlag] = @vat, [DocDiscount] = @docDisc, [ContactName] = @cName, [CustomerTerms] = @terms,
                        [CreditLimit] = @cLim, [CurrentBalance] = @currBal, [ThirtyBalance] = @thirty, [SixtyBalance] = @sixty, [NinetyBalance] = @ninety,
                        [OneTwentyBalance] = @one20, [OneFiftyBalance] = @one50, [OneEightyBalance] = @one80,[LastInvDate] = @lastInvDate,
                        [LastInvAmt] = @lastInvAmt, [LastPayDate] = @lastPayDate, [LastPayAmt] = @lastPayAmt, [SalesPerson] = @salesP,
                        [Blocked] = @blocked, [StatementType] = @statement, [ActionIND] = @action, [UDF001] = @UDF,
                        [AllowBusinessPaymentMethod] = @allowBus, [BusAccount] = @busAcc, [TaxReference] = @taxRef, [CurrencyCode] = @curr, 
                        [SalesThis01] = @salesT01, [SalesThis02] = @salesT02, [SalesThis03] = @salesT03, [SalesThis04] = @salesT04, [SalesThis05] = @salesT05, 
                        [SalesThis06] = @salesT06, [SalesThis07] = @salesT07, [SalesThis08] = @salesT08, [SalesThis09] = @salesT09, [SalesThis10] = @salesT10, 
                        [SalesThis11] = @salesT11, [SalesThis12] = @salesT12, [SalesThis13] = @salesT13, 
                        [SalesLast01] = @salesL01, [SalesLast02] = @salesL02, [SalesLast03] = @salesL03, [SalesLast04] = @salesL04, [SalesLast05] = @salesL05, 
                        [SalesLast06] = @salesL06, [SalesLast07] = @salesL07, [SalesLast08] = @salesL08, [SalesLast09] = @salesL09, [SalesLast10] = @salesL10, 
                        [SalesLast11] = @salesL11, [SalesLast12] = @salesL12, [SalesLast13] = @salesL13, 
                        Exempt = @exempt, ExemptRef = @exemptRef, DeliveryAddressID = @deliveryAddressID
                        WHERE DebtorID = @searchID",
                            new
                            {
                                desc = iPastelDebtor.Description.TrimEnd(),
                                cat = iPastelDebtor.Category.TrimEnd(),
                                name = iPastelDebtor.ContactName.TrimEnd(),//2022/08/22 changed from iPastelDebtor.DebtorName.TrimEnd() because it is no longer stored in integrator databse whereas contact name is
                                del1 = iPastelDebtor.Delivery1.TrimEnd(),
                                del2 = iPastelDebtor.Delivery2.TrimEnd(),
                                del3 = iPastelDebtor.Delivery3.TrimEnd(),
                                del4 = iPastelDebtor.Delivery4.TrimEnd(),
                                del5 = iPastelDebtor.Delivery5.TrimEnd(),
                                pos1 = iPastelDebtor.Postal1.TrimEnd(),
                                pos2 = iPastelDebtor.Postal2.TrimEnd(),
                                pos3 = iPastelDebtor.Postal3.TrimEnd(),
                                pos4 = iPastelDebtor.Postal4.TrimEnd(),
                                pos5 = iPastelDebtor.Postal5.TrimEnd(),
                                country = eDebtorDetail.CountryCode.TrimEnd(),//2023/07/25 changed from iPastelDebtor to eDebtorDetail because country codes were resetting to blank every time.
                                cell = iPastelDebtor.Mobile.TrimEnd(),
                                fax = iPastelDebtor.Fax.TrimEnd(),
                                contactNum = iPastelDebtor.Telephone.TrimEnd(),
                                pList = iPastelDebtor.PriceList,
                                email = iPastelDebtor.EmailAddress.TrimEnd(),
                                vat = iPastelDebtor.VatCode.TrimEnd(),
                                docDisc = iPastelDebtor.DocDiscount,
                                cName = iPastelDebtor.ContactName.TrimEnd(),
                                terms = iPastelDebtor.CustomerTerms.TrimEnd(),
                                cLim = iPastelDebtor.CreditLimit,
                                currBal = iPastelDebtor.Current,
                                thirty = iPastelDebtor.ThirtyDays,
                                sixty = iPastelDebtor.SixtyDays,
                                ninety = iPastelDebtor.NinetyDays,
                                one20 = iPastelDebtor.One20Days,
                                one50 = iPastelDebtor.One50Days,
                                one80 = iPastelDebtor.One80Days,
                                lastInvDate = iPastelDebtor.LastInvDate,
                                lastInvAmt = iPastelDebtor.LastInvAmt,
                                lastPayDate = iPastelDebtor.LastPayDate,
                                lastPayAmt = iPastelDebtor.LastPayAmt,
                                salesP = iPastelDebtor.SalesPerson.TrimEnd(),
                                blocked = iPastelDebtor.Blocked,
                                statement = iPastelDebtor.StatementType.TrimEnd(),
                                action = "U",
                                UDF = (iPastelDebtor.UserDefField == null) ? "" : iPastelDebtor.UserDefField.TrimEnd(),
                                allowBus = iPastelDebtor.AllowAccountPayments,
                                busAcc = iPastelDebtor.AllowAccountPayments.ToString(),
                                taxRef = iPastelDebtor.TaxReference.TrimEnd(),
                                curr = iPastelDebtor.CurrencyCode.TrimEnd(),
                                salesT01 = iPastelDebtor.SalesThis01,
                                salesT02 = iPastelDebtor.SalesThis02,
                                salesT03 = iPastelDebtor.SalesThis03,
                                salesT04 = iPastelDebtor.SalesThis04,
                                salesT05 = iPastelDebtor.SalesThis05,
                                salesT06 = iPastelDebtor.SalesThis06,
                                salesT07 = iPastelDebtor.SalesThis07,
                                salesT08 = iPastelDebtor.SalesThis08,
                                salesT09 = iPastelDebtor.SalesThis09,
                                salesT10 = iPastelDebtor.SalesThis10,
                                salesT11 = iPastelDebtor.SalesThis11,
                                salesT12 = iPastelDebtor.SalesThis12,
                                salesT13 = iPastelDebtor.SalesThis13,
                                salesL01 = iPastelDebtor.SalesLast01,
                                salesL02 = iPastelDebtor.SalesLast02,
                                salesL03 = iPastelDebtor.SalesLast03,
                                salesL04 = iPastelDebtor.SalesLast04,
                                salesL05 = iPastelDebtor.SalesLast05,
                                salesL06 = iPastelDebtor.SalesLast06,
                                salesL07 = iPastelDebtor.SalesLast07,
                                salesL08 = iPastelDebtor.SalesLast08,
                                salesL09 = iPastelDebtor.SalesLast09,
                                salesL10 = iPastelDebtor.SalesLast10,
                                salesL11 = iPastelDebtor.SalesLast11,
                                salesL12 = iPastelDebtor.SalesLast12,
                                salesL13 = iPastelDebtor.SalesLast13,
                                searchID = debtorID,
                                exempt = iPastelDebtor.Exempt,
                                exemptRef = iPastelDebtor.ExemptRef,
                                deliveryAddressID = iPastelDebtor.DeliveryAddressID
                            });
                }
                // Returned both when the row was rewritten and when nothing differed, so a caller
                // cannot tell from the result whether an update took place.
                return "done";
            }
            else
            {//There was either no debtor in eDebtor, or not iPastelDebtor from iPastel

                // Reached in three cases: the source returned null, the source reported an error,
                // or the source succeeded but eDebtor has no row for this ID.
                if (iPastelDebtor == null)
                {
                    // Checked first so that the DebtorError reads below never dereference a null
                    // record.
                    return "Unspecified error retrieving Debtor data from Pastel";
                }
                else if (iPastelDebtor.DebtorError != "")
                {
                    // Passes the source's own error text through unchanged. When DebtorError is
                    // null, this returns null rather than a message.
                    return iPastelDebtor.DebtorError;
                }
                else
                {
                    // The source record was valid here, so this is the case where the local
                    // eDebtor row is missing. It still reports the same text as a failed source
                    // lookup.
                    return "Unspecified error retrieving Debtor data from Pastel";
                }
            }        
        }

        //This gets called if the debtor does not exist
        internal static String addDebtor(string debtorID)
        {
            // Fetches the source record with the same flags as refreshDebtor. Unlike
            // refreshDebtor, it does not read eDebtor first, so the precondition is that no row
            // with this ID exists yet.
            Edge_Data.Custom_Objects.Debtor iPastelDebtor = iPastel.getDebtor(debtorID, false, true, false);

            // Only a non-null record with an empty DebtorError is inserted. Every other outcome
            // returns an error string and writes nothing.
            if (iPastelDebtor != null && (iPastelDebtor.DebtorError == ""))
            {
                // Inserts the new row with ActionIND 'A' so that generateDebtorXML pushes it.
                // Several columns take fixed starting values instead of source data: CountryCode
                // "192", PaymentType 0, Balance 0, and false for ForcePaymentType,
                // UploadAccountResearch, EmailSalesPerson and FreeShipping, with Upload true.
                // LastInvDate and LastPayDate are passed as text in the pattern day, abbreviated
                // month name, four-digit year, while refreshDebtor passes the raw values. DebtorID
                // is the trimmed source value, not the argument.
                debtorConn.Execute(@"INSERT INTO eDebtor ([DebtorID],[Description],[DrCategory],[DebtorName],[DelAddress1],[DelAddress2],[DelAddress3],
                                [DelAddress4], [DelAddress5],[PosAddress1],[PosAddress2],[PosAddress3],[PosAddress4],[PosAddress5],[CountryCode],
                                [MobileNo],[FaxNo],[ContactNumber],[PriceList],[PaymentType],[EmailID],[VatOverrideFlag],[DocDiscount],
                                [ForcePaymentType],[ContactName],[CustomerTerms],[CreditLimit] ,[CurrentBalance],[ThirtyBalance],[SixtyBalance],
                                [NinetyBalance],[OneTwentyBalance],[OneFiftyBalance],[OneEightyBalance],[Balance],[LastInvDate],[LastInvAmt],
                                [LastPayDate],[LastPayAmt],[SalesPerson],
                                [UploadAccountResearch],[Upload],[Blocked],[StatementType],[EmailSalesPerson],[CurrencyCode],
                                [ActionIND],[FreeShipping],[UDF001],[AllowBusinessPaymentMethod],[BusAccount], [TaxReference],
                                [SalesThis01], [SalesThis02], [SalesThis03], [SalesThis04], [SalesThis05], [SalesThis06], [SalesThis07], [SalesThis08], 
                                [SalesThis09], [SalesThis10], [SalesThis11], [SalesThis12], [SalesThis13], 
                                [SalesLast01], [SalesLast02], [SalesLast03], [SalesLast04], [SalesLast05], [SalesLast06], [SalesLast07], [SalesLast08], 
                                [SalesLast09], [SalesLast10], [SalesLast11], [SalesLast12], [SalesLast13], [DeliveryAddressID]
                                )
                                VALUES(@dID, @desc, @cat, @contact, @del1, @del2, @del3, @del4, @del5, @post1, @post2, @post3, @post4, @post5,
                                    @country, @cell, @fax, @phone, @pList, @pType, @email, @vat, @docDisc, @forcePay, @contactN, @terms, @credLim,
                                    @curr, @thirty, @sixty, @ninety, @one20, @one50, @one80, @bal, @lastInvDate, @lastInvAmt, @lastPayDate,
                                    @lastPayAmt, @salesP, @uploadAcc, @upload, @blocked, @statement, @emailSP, @currCode,
                                    @action, @freeShip, @userDef, @allowAcc, @allowAcc2, @taxRef, 
                                    @salesT01, @salesT02, @salesT03, @salesT04, @salesT05, @salesT06, @salesT07, @salesT08, @salesT09, @salesT10, @salesT11, @salesT12, @salesT13,
                                    @salesL01, @salesL02, @salesL03, @salesL04, @salesL05, @salesL06, @salesL07, @salesL08, @salesL09, @salesL10, @salesL11, @salesL12, @salesL13, @deliveryAddressID)",
                                    new
                                    {
                                        dID = iPastelDebtor.DebtorID.TrimEnd(),
                                        desc = iPastelDebtor.Description.TrimEnd(),
                                        cat = iPastelDebtor.Category.TrimEnd(),
                                        contact = iPastelDebtor.ContactName.TrimEnd(),//2022/08/22 changed from iPastelDebtor.DebtorName.TrimEnd() because it is no longer stored in integrator databse whereas contact name is
                                        del1 = iPastelDebtor.Delivery1.TrimEnd(),
                                        del2 = iPastelDebtor.Delivery2.TrimEnd(),
                                        del3 = iPastelDebtor.Delivery3.TrimEnd(),
                                        del4 = iPastelDebtor.Delivery4.TrimEnd(),
                                        del5 = iPastelDebtor.Delivery5.TrimEnd(),
                                        post1 = iPastelDebtor.Postal1.TrimEnd(),
                                        post2 = iPastelDebtor.Postal2.TrimEnd(),
                                        post3 = iPastelDebtor.Postal3.TrimEnd(),
                                        post4 = iPastelDebtor.Postal4.TrimEnd(),
                                        post5 = iPastelDebtor.Postal5.TrimEnd(),
                                        country = "192",
                                        cell = iPastelDebtor.Mobile.TrimEnd(),
                                        fax = iPastelDebtor.Fax.TrimEnd(),
                                        phone = iPastelDebtor.Telephone.TrimEnd(),
                                        pList = iPastelDebtor.PriceList,
                                        pType = 0,
                                        email = iPastelDebtor.EmailAddress.TrimEnd(),
                                        vat = iPastelDebtor.VatCode.TrimEnd(),
                                        docDisc = iPastelDebtor.DocDiscount,
                                        forcePay = false,
                                        contactN = iPastelDebtor.ContactName.TrimEnd(),
                                        terms = iPastelDebtor.CustomerTerms.TrimEnd(),
                                        credLim = iPastelDebtor.CreditLimit,
                                        curr = iPastelDebtor.Current,
                                        thirty = iPastelDebtor.ThirtyDays,
                                        sixty = iPastelDebtor.SixtyDays,
                                        ninety = iPastelDebtor.NinetyDays,
                                        one20 = iPastelDebtor.One20Days,
                                        one50 = iPastelDebtor.One50Days,
                                        one80 = iPastelDebtor.One80Days,
                                        bal = 0,
                                        lastInvDate = string.Format("{0:dd MMM yyyy}", iPastelDebtor.LastInvDate) ?? "",
                                        lastInvAmt = iPastelDebtor.LastInvAmt,
                                        lastPayDate = string.Format("{0:dd MMM yyyy}", iPastelDebtor.LastPayDate) ?? "",
                                        lastPayAmt = iPastelDebtor.LastPayAmt,
                                        salesP = iPastelDebtor.SalesPerson.TrimEnd(),
                                        uploadAcc = false,
                                        upload = true,
                                        blocked = iPastelDebtor.Blocked,
                                        statement = iPastelDebtor.StatementType.TrimEnd(),
                                        emailSP = false,
                                        currCode = iPastelDebtor.CurrencyCode.TrimEnd(),
                                        action = "A",
                                        freeShip = false,
                                        userDef = (iPastelDebtor.UserDefField == null) ? "" : iPastelDebtor.UserDefField.TrimEnd(),
                                        allowAcc = iPastelDebtor.AllowAccountPayments,
                                        allowAcc2 = iPastelDebtor.AllowAccountPayments.ToString(),
                                        taxRef = iPastelDebtor.TaxReference.TrimEnd(),
                                        salesT01 = iPastelDebtor.SalesThis01,
                                        salesT02 = iPastelDebtor.SalesThis02,
                                        salesT03 = iPastelDebtor.SalesThis03,
                                        salesT04 = iPastelDebtor.SalesThis04,
                                        salesT05 = iPastelDebtor.SalesThis05,
                                        salesT06 = iPastelDebtor.SalesThis06,
                                        salesT07 = iPastelDebtor.SalesThis07,
                                        salesT08 = iPastelDebtor.SalesThis08,
                                        salesT09 = iPastelDebtor.SalesThis09,
                                        salesT10 = iPastelDebtor.SalesThis10,
                                        salesT11 = iPastelDebtor.SalesThis11,
                                        salesT12 = iPastelDebtor.SalesThis12,
                                        salesT13 = iPastelDebtor.SalesThis13,
                                        salesL01 = iPastelDebtor.SalesLast01,
                                        salesL02 = iPastelDebtor.SalesLast02,
                                        salesL03 = iPastelDebtor.SalesLast03,
                                        salesL04 = iPastelDebtor.SalesLast04,
                                        salesL05 = iPastelDebtor.SalesLast05,
                                        salesL06 = iPastelDebtor.SalesLast06,
                                        salesL07 = iPastelDebtor.SalesLast07,
                                        salesL08 = iPastelDebtor.SalesLast08,
                                        salesL09 = iPastelDebtor.SalesLast09,
                                        salesL10 = iPastelDebtor.SalesLast10,
                                        salesL11 = iPastelDebtor.SalesLast11,
                                        salesL12 = iPastelDebtor.SalesLast12,
                                        salesL13 = iPastelDebtor.SalesLast13,
                                        deliveryAddressID = iPastelDebtor.DeliveryAddressID
                });
                // Returned only after the insert completes. A database failure surfaces as an
                // exception from Execute, not as a returned string.
                return "done";
            }
            else
            {
                // Separates an error reported by the source from a null record. Both cases leave
                // eDebtor untouched.
                if (iPastelDebtor != null && iPastelDebtor.DebtorError != "") {
                    return iPastelDebtor.DebtorError;
                }
                else
                {
                    return "Unspecified error retrieving Debtor data from Pastel";
                }
            }
        }

        /// <summary>
        /// Resets and then reconciles the ActionIND state of eDebtorCategory against the source's
        /// debtor groups, so that generateDebtorCategoryXML sends only additions, description
        /// changes and removals. Code '000' is excluded from both reset statements, so it is never
        /// deleted or flagged 'D' here. Worked case: local rows are 001 'S', 002 'A' and 000, and
        /// the source returns groups 1 and 3 with 1's description unchanged. The reset removes 002
        /// and marks 001 'D'. The loop then sets 001 to 'S' and inserts 003 as 'A'.
        /// </summary>
        internal static void refreshDebtorCategories()
        {
            // Drops rows still pending as additions. Any that the source still has are inserted
            // again by the loop, so a pending addition is recreated rather than lost.
            debtorConn.Execute("DELETE FROM eDebtorCategory WHERE ActionIND = 'A' AND CatCode <> '000'");
            // Marks every remaining category for removal. The loop clears the mark on each
            // category the source still returns, so anything left as 'D' afterwards is gone from
            // the source. This must follow the DELETE; otherwise the pending 'A' rows would turn
            // into 'D' rows instead of being removed.
            debtorConn.Execute("UPDATE eDebtorCategory SET ActionIND = 'D' WHERE CatCode <> '000'");

            // Column 0 of each row is read as the group code and column 1 as the description.
            System.Data.DataTable daDetailPastelDebtorGroups = iPastel.getDebtorGroups();
            // Read after the reset, so the list no longer holds the deleted 'A' rows. Only CatCode
            // and CatDesc are mapped.
            var eDebtorCategoryDetailList = debtorConn.Query<DebtorCategory>("SELECT CatCode, CatDesc FROM eDebtorCategory");
            
            foreach (DataRow dr in daDetailPastelDebtorGroups.Rows)
            {
                // Pads a numeric code to three digits, so a source value of 7 becomes "007" and
                // matches the stored text key. NUL characters are stripped and the result trimmed;
                // the description gets the same cleaning on the next line.
                string catCode = string.Format("{0:000}", dr[0]).Replace("\0", string.Empty).Trim();
                string catDesc = dr[1].ToString().Replace("\0", string.Empty).Trim();
                // SingleOrDefault throws if the local table holds two rows with the same code, and
                // that stops the whole refresh.
                var eDetailDebtorCategory = eDebtorCategoryDetailList.SingleOrDefault(cat => cat.catCode == catCode);

                // A code not held locally is inserted as 'A'. The positional VALUES list assumes
                // the table's columns are code, description and ActionIND, in that order.
                if (eDetailDebtorCategory == null)
                {
                    debtorConn.Execute("INSERT INTO eDebtorCategory VALUES (@code, @desc, 'A')", 
                        new { code = catCode, desc = catDesc });
                }
                else
                {
                    // A changed description is flagged 'A', the same value used for a brand-new
                    // category, not 'U'. An unchanged category is set to 'S' so that it is not
                    // sent again.
                    if (eDetailDebtorCategory.catDesc != catDesc)
                        debtorConn.Execute("UPDATE eDebtorCategory SET CatDesc = @desc, ActionIND = 'A' WHERE CatCode = @code", 
                            new { desc = catDesc, code = catCode });
                    else
                        debtorConn.Execute("UPDATE eDebtorCategory SET ActionIND = 'S' WHERE CatCode = @code", new { code = catCode });
                }
            }
        }

        /// <summary>
        /// Syncs eDebtorPermission for one debtor from the source's permission list. An empty list
        /// marks the debtor itself 'D', which generateDebtorXML then sends with the delete flag
        /// set. Otherwise each permission is upserted: an update to 'U' is tried first, and an
        /// insert as 'A' runs only when no row matched. Rows for permissions the source no longer
        /// lists keep whatever ActionIND they had, because nothing here removes or flags them.
        /// </summary>
        internal static void refreshDebtorPermission(string debtorID)
        {
            var eDebtorPermission = iPastel.getDebtorPermission(debtorID);

            if (eDebtorPermission.Count == 0)
            {
                // Only eDebtor is flagged in this case. Any existing eDebtorPermission rows for
                // the debtor are left as they are.
                debtorConn.Execute("UPDATE eDebtor SET ActionIND = 'D' WHERE DebtorID = @code", new { code = debtorID });
            }
            else
            {
                foreach (var debtorPermission in eDebtorPermission)
                {
                    // Execute returns the number of affected rows, and that count serves as the
                    // existence check, so no separate SELECT is needed. A permission that already
                    // exists is re-marked 'U' even when nothing about it changed; a count of zero
                    // leads to the insert below.
                    var rows = debtorConn.Execute("update eDebtorPermission set ActionIND = 'U' where DebtorID = @debtor and PermissionType = @permission", new { debtor = debtorID, permission = debtorPermission.PermissionType });
                    if (rows == 0)
                    {
                        debtorConn.Execute("insert into eDebtorPermission (DebtorID, PermissionType, ActionIND) values (@debtor, @permission, 'A')", new { debtor = debtorID, permission = debtorPermission.PermissionType });
                    }
                }
            }
        }

        /// <summary>
        /// Brings eDeliveryAddress for one debtor in line with the source rows returned for
        /// refreshDebtorID, then flags the owning debtor 'U'. Each source row is cleaned and
        /// matched on debtor and address ID against local rows loaded once up front. It is then
        /// inserted as 'A', updated as 'U', or re-marked 'S' when every compared field matches.
        /// Addresses held locally but missing from the source keep their previous ActionIND.
        /// </summary>
        internal static void refreshDeliveryAddresses(String refreshDebtorID)
        {
            System.Data.DataTable daDetailDeliveryAddresses = iPastel.getDeliveryAddresses(refreshDebtorID);
            // Loaded once before the loop, so rows inserted during this call are not in the list.
            // Two source rows with the same address ID would therefore both be treated as new.
            var eDetailAddressList = debtorConn.Query<DeliveryAddress>("SELECT * FROM eDeliveryAddress WHERE DebtorID = @id", new { id = refreshDebtorID });

            foreach (DataRow dr in daDetailDeliveryAddresses.Rows)
            {
                // Every text column goes through the same cleaning: NUL characters are removed,
                // then leading and trailing whitespace is trimmed, so values compare equal to what
                // a previous run stored. debtorID comes from the row's Account column, not from
                // the method argument.
                var deliveryAddressID = dr["idDelAddress"].ToString().Replace("\0", string.Empty).Trim();
                var debtorID = dr["Account"].ToString().Replace("\0", string.Empty).Trim();
                var emailAddress = dr["cEmail"].ToString().Replace("\0", string.Empty).Trim();
                var name = dr["Contact_Person"].ToString().Replace("\0", string.Empty).Trim();
                var addressLine1 = dr["Post1"].ToString().Replace("\0", string.Empty).Trim();
                var addressLine2 = dr["Post2"].ToString().Replace("\0", string.Empty).Trim();
                // Post3 and Post4 are stored as city and state/province, and PostPC as the postal
                // code. The cDelAddress columns further down map the same way onto the shipping
                // fields.
                var city = dr["Post3"].ToString().Replace("\0", string.Empty).Trim();
                var stateProvince = dr["Post4"].ToString().Replace("\0", string.Empty).Trim();
                var postalCode = dr["PostPC"].ToString().Replace("\0", string.Empty).Trim();
                // Both country codes are fixed here, not read from the source. A local row holding
                // any other country value therefore fails the comparison below and is overwritten
                // with this constant.
                var countryCode = "192";
                var contactNumber = dr["Telephone"].ToString().Replace("\0", string.Empty).Trim();
                var contactNumber2 = dr["Fax1"].ToString().Replace("\0", string.Empty).Trim();
                var shippingContact = dr["cDelContact1"].ToString().Replace("\0", string.Empty).Trim();
                var shippingAddressLine1 = dr["cDelAddress1"].ToString().Replace("\0", string.Empty).Trim();
                var shippingAddressLine2 = dr["cDelAddress2"].ToString().Replace("\0", string.Empty).Trim();
                var shippingCity = dr["cDelAddress3"].ToString().Replace("\0", string.Empty).Trim();
                var shippingStateProvince = dr["cDelAddress4"].ToString().Replace("\0", string.Empty).Trim();
                var shippingPostalCode = dr["cDelAddressPC"].ToString().Replace("\0", string.Empty).Trim();
                var shippingCountryCode = "192";
                var shippingContactNumber = dr["cDelTelephone1"].ToString().Replace("\0", string.Empty).Trim();
                var shippingContactNumber2 = dr["cDelCellular"].ToString().Replace("\0", string.Empty).Trim();
                // Both flags are declared inside the loop, so they start as false for every source
                // row. parentDerived can only prevent a second eDebtor update within the same
                // iteration, and the eDebtor update below runs once per source row.
                var parentDerived = false;
                var actioned = false;
               
                // Matches on both DebtorID and DeliveryAddressID. SingleOrDefault throws if the
                // local table holds duplicates of that pair.
                var eDeliveryAddress = eDetailAddressList.SingleOrDefault(addr => addr.DebtorID == debtorID && addr.DeliveryAddressID == deliveryAddressID);

                // No local row exists, so one is inserted as 'A'. The positional VALUES list
                // relies on the table's column order matching the 21 values followed by ActionIND.
                if (eDeliveryAddress == null)
                {
                    debtorConn.Execute("INSERT INTO eDeliveryAddress VALUES (@deliveryAddressID, @debtorID, @emailAddress, @name, @addressLine1, @addressLine2, @city, @stateProvince, @postalCode, @countryCode, @contactNumber, @contactNumber2, @shippingContact, @shippingAddressLine1, @shippingAddressLine2, @shippingCity, @shippingStateProvince, @shippingPostalCode, @shippingCountryCode, @shippingContactNumber, @shippingContactNumber2, 'A')",
                        new { deliveryAddressID, debtorID, emailAddress, name, addressLine1, addressLine2, city, stateProvince, postalCode, countryCode, contactNumber, contactNumber2, shippingContact, shippingAddressLine1, shippingAddressLine2, shippingCity, shippingStateProvince, shippingPostalCode, shippingCountryCode, shippingContactNumber, shippingContactNumber2 });
                    
                    actioned = true;
                }
                else
                {
                    // All 19 fields other than the two keys are compared. Any difference rewrites
                    // all of them and sets the row to 'U'.
                    if (eDeliveryAddress.EmailAddress != emailAddress || eDeliveryAddress.Name != name || eDeliveryAddress.AddressLine1 != addressLine1 || eDeliveryAddress.AddressLine2 != addressLine2 || eDeliveryAddress.City != city || eDeliveryAddress.StateProvince != stateProvince || eDeliveryAddress.PostalCode != postalCode || eDeliveryAddress.CountryCode != countryCode || eDeliveryAddress.ContactNumber != contactNumber || eDeliveryAddress.ContactNumber2 != contactNumber2 || eDeliveryAddress.ShippingContact != shippingContact || eDeliveryAddress.ShippingAddressLine1 != shippingAddressLine1 || eDeliveryAddress.ShippingAddressLine2 != shippingAddressLine2 || eDeliveryAddress.ShippingCity != shippingCity || eDeliveryAddress.ShippingStateProvince != shippingStateProvince || eDeliveryAddress.ShippingPostalCode != shippingPostalCode || eDeliveryAddress.ShippingCountryCode != shippingCountryCode || eDeliveryAddress.ShippingContactNumber != shippingContactNumber || eDeliveryAddress.ShippingContactNumber2 != shippingContactNumber2)
                    {
                        debtorConn.Execute("UPDATE eDeliveryAddress SET EmailAddress = @emailAddress, Name = @name, AddressLine1 = @addressLine1, AddressLine2 = @addressLine2, City = @city, StateProvince = @stateProvince, PostalCode = @postalCode, CountryCode = @countryCode, ContactNumber = @contactNumber, ContactNumber2 = @contactNumber2, ShippingContact = @shippingContact, ShippingAddressLine1 = @shippingAddressLine1, ShippingAddressLine2 = @shippingAddressLine2, ShippingCity = @shippingCity, ShippingStateProvince = @shippingStateProvince, ShippingPostalCode = @shippingPostalCode, ShippingCountryCode = @shippingCountryCode, ShippingContactNumber = @shippingContactNumber, ShippingContactNumber2 = @shippingContactNumber2, ActionIND = 'U' WHERE DebtorID = @debtorID AND DeliveryAddressID = @deliveryAddressID",
                            new { debtorID, deliveryAddressID, emailAddress, name, addressLine1, addressLine2, city, stateProvince, postalCode, countryCode, contactNumber, contactNumber2, shippingContact, shippingAddressLine1, shippingAddressLine2, shippingCity, shippingStateProvince, shippingPostalCode, shippingCountryCode, shippingContactNumber, shippingContactNumber2 });
                        actioned = true;
                    }
                    else
                    {
                        //Mark is as synchronised with CRM
                        debtorConn.Execute("UPDATE eDeliveryAddress SET ActionIND = 'S' WHERE DebtorID = @debtorID AND DeliveryAddressID = @deliveryAddressID",
                            new { debtorID, deliveryAddressID });
                        actioned = true;
                    }
                }

                // Every branch above sets actioned, so this condition holds for each processed
                // row, including unchanged ones. eDebtor is therefore flagged 'U' once per source
                // row, and a debtor with no source address rows is not flagged at all.
                if (actioned && !parentDerived)
                {
                    //that way if AT LEAST 1 item is updated on the list, we will know not to run the SuppplierSQL update twice.
                    debtorConn.Execute("update eDebtor set ActionIND = 'U' where DebtorID = @DebtorID",
                        new { DebtorID = debtorID });
                    parentDerived = true;

                }


            }
        }
        
        /// <summary>
        /// Refreshes eSalesRep from the source rep list with the same reset-then-reconcile pattern
        /// as refreshDebtorCategories, with one difference: a rep that was 'U' before this run and
        /// is unchanged now stays 'U' instead of becoming 'S'. Reps missing from the source stay
        /// 'D'. Worked case: R1 was 'U' and R2 was 'S', and both are still in the source with the
        /// same names. After the run, R1 is 'U' again and R2 is 'S'.
        /// </summary>
        internal static void refreshSalesReps()
        {
            // Pending additions are dropped before anything else. The loop re-inserts them if the
            // source still has them.
            debtorConn.Execute("DELETE FROM eSalesRep WHERE ActionIND = 'A'");
            // Captured before the next statement overwrites every ActionIND with 'D', because
            // after that the earlier 'U' marks can no longer be read.
            var pendingCodes = debtorConn.Query<string>("SELECT RepCode FROM eSalesRep WHERE ActionIND = 'U'").ToList();
            // Unlike the category reset, no code is exempt. Every rep is marked for removal until
            // the loop finds it in the source.
            debtorConn.Execute("UPDATE eSalesRep SET ActionIND = 'D'");

            DataTable daDetailSalesRep = iPastel.getSalesReps();
            var eDetailSalesRepList = debtorConn.Query<SalesRep>("SELECT RepCode, RepName FROM eSalesRep");

            foreach (DataRow dr in daDetailSalesRep.Rows)
            {
                // Column 0 is the rep code and column 1 the name. Trailing whitespace is trimmed
                // from the code before matching, and SingleOrDefault throws on duplicate local
                // codes.
                var eDetailSalesRep = eDetailSalesRepList.SingleOrDefault(rep => rep.repCode == dr[0].ToString().TrimEnd());

                if (eDetailSalesRep == null)
                {
                    debtorConn.Execute("INSERT INTO eSalesRep VALUES(@code, @name, 'A')", new { code = dr[0].ToString().TrimEnd(), name = dr[1].ToString().TrimEnd() });
                }
                else
                {
                    // A different name is written with 'U'. An equal name gets 'U' again if the
                    // code was pending before this run, and 'S' otherwise.
                    if (eDetailSalesRep.repName != dr[1].ToString())
                        debtorConn.Execute("UPDATE eSalesRep SET ActionIND = 'U', RepName = @name WHERE RepCode = @code", new { name = dr[1].ToString().TrimEnd(), code = dr[0].ToString().TrimEnd() });
                    else
                        debtorConn.Execute("UPDATE eSalesRep SET ActionIND = @ind WHERE RepCode = @code", new { ind = pendingCodes.Contains(dr[0].ToString().TrimEnd()) ? "U" : "S", code = dr[0].ToString().TrimEnd() });
                }
            }
        }

        /// <summary>
        /// Handles debtors no longer listed in ePastelDebtor. Rows that were only added locally
        /// ('A') are deleted outright; all others are flagged 'D' so that generateDebtorXML sends a
        /// deletion.
        /// </summary>
        internal static void deleteOldDebtorDetails()
        {
            // Must run before the UPDATE. In the reverse order the 'A' rows would first become
            // 'D', and would then be kept and sent as deletions instead of being removed.
            debtorConn.Execute("DELETE FROM eDebtor WHERE DebtorID NOT IN (SELECT DebtorID FROM ePastelDebtor) and ActionIND = 'A'");
            // The ActionIND <> 'D' test skips rows that are already flagged, so repeated runs
            // leave those rows unchanged.
            debtorConn.Execute("UPDATE eDebtor SET ActionIND = 'D' WHERE ActionIND <> 'D' AND DebtorID NOT IN (SELECT DebtorID FROM ePastelDebtor)");
        }




        //Report functions - these will pass the data in the database on to the store.
        //Method gets all changed records from DebtorCategory table and loads them into the Pastel Customer Groups table
        //(data exchange portal explicitly only uploads these groups, also on clear data all debtor groups exept 000's will get cleared !!!)
        internal static void generateDebtorCategoryXML(Store store)
        {
            // Opened explicitly and left open when the method returns; the other generate methods,
            // except generateDebtorStatementXML, use the same check.
            if (debtorConn.State != ConnectionState.Open)
            {
                debtorConn.Open();
            }

            // Every row not marked 'S' is sent, so 'A', 'U' and 'D' rows all reach the store.
            // Nothing here resets them to 'S' afterwards, so the next refreshDebtorCategories
            // decides their new state.
            var eDebtorCategoryList = debtorConn.Query<DebtorCategory>("SELECT * FROM eDebtorCategory WHERE ActionIND <> 'S'");

            bool delete = false;
            foreach (DebtorCategory category in eDebtorCategoryList)
            {
                // The delete flag is set for 'D' rows and cleared for every other row, so it never
                // carries over from the previous category. The remaining AddDebtorCategory
                // arguments are fixed: -1, false, "StringDefault", false and 0.
                if (category.actionIND == "D") delete = true;
                else delete = false;
                //span 1      companyCode         str   Account number
                //span 2      groupCode           str   Group code of account
                //span 3      groupDescription    str   Debtor group description
                //span 4      mCompany            bol   Multicompany flag
                //span 5      priceConfigSystem   num   Debtor / Item group price configuration to use
                //span 6      priceListNo         num   Debtor price list to use
                //span 7      priceListItemsGP    num   Percentage to be used if price list items GP field used
                //span 8      priceListItemsGPFlag bol  Flag for PriceListItemsGP
                //span 9      salesAccount GL     num   Sales account to be used
                //span 10    salesAccountGLFlag   bol   Flag for SalesAccountGL
                //span 11    stockMoveAccount GL  num   Stock movements account to be used
                //span 12    stockMoveAccountGLFlag bol Flag for StockMoveAccountGL
                //span 13    stockSuspenseAccount GL str Stock suspense account to be used
                //span 14    stockSuspenseAccountGLFlag bol Flag for stockSuspenseAccountGL
                //span 15    changed             bol   Has anything in the record changed since the last load
                store.AddDebtorCategory(category.catCode, category.catDesc, delete, -1, false, "StringDefault", false, 0);
            }
        }

        //method gets all the changed Sales Rep data from the SQL database and pushes it onto the pastel database.
        internal static void generateSalesRepXML(Store store)
        {
            if (debtorConn.State != ConnectionState.Open) debtorConn.Open();

            // ToList buffers all pending reps before the loop. As with categories, 'D' rows go out
            // with the delete flag and every other non-'S' row goes out without it, with
            // "StringDefault" as the third argument.
            var SalesReps = debtorConn.Query<SalesRep>("SELECT * FROM eSalesRep WHERE ActionIND <> 'S'").ToList();
            bool delete = false;
            foreach (SalesRep rep in SalesReps)
            {
                if (rep.actionIND == "D") delete = true;
                else delete = false;
                

                //1	    repCode		str	Unique account
                //2	    repName		str	Sales rep name
                //3	    changed		byt	Flag - Has anything in the record changed since the last load
                store.AddSalesRep(rep.repCode, rep.repName, "StringDefault", delete);
            }
        }



        //Script for load debtor, loads all eDebtor  records that has Action IND <> S into the pastel database.
        internal static void generateDebtorXML(Store store)
        {
            if (debtorConn.State != ConnectionState.Open) debtorConn.Open();

            // Reads every debtor not marked 'S', whichever method flagged it: refreshDebtor,
            // addDebtor, refreshDeliveryAddresses, refreshDebtorPermission, getStatement or
            // deleteOldDebtorDetails. Each debtor is sent as a debtor record, then a staff/address
            // record, then a LockDebtor call.
            var debtors = debtorConn.Query<Data.Debtor>("SELECT * FROM eDebtor WHERE ActionIND <> 'S'");
            bool delete = false;
            string allow = "";
            foreach (Data.Debtor debtori in debtors)
            {
                if (debtori.ActionIND == "D") delete = true;
                else delete = false;
                // AllowBusinessPaymentMethod is sent as the text "1" or "0", not as a boolean.
                // delete and allow are reassigned on every pass, so neither carries over between
                // debtors. In AddDebtor, null LastInvDate, LastPayDate and DateOfData become
                // DateTime.MinValue, and a null Exempt becomes false. TaxReference fills both the
                // VAT-number and trading-name positions, and the run of thirteen
                // -1.79769313486231E+308 values is passed unchanged for every debtor.
                if (debtori.AllowBusinessPaymentMethod) allow = "1";
                else allow = "0";
                //span 72	salesPrice			num	Use to force this sales price type when entering the debtor's invoices (sales prices present on Item Master or price configuration).

                //                        Valid values are:
                //                         
                //                        0 - Not used
                //                        1 - Sales Price 1
                //                        2 - Sales Price 2
                //                        3 - Sales Price 3
                //                        4 - Sales Price 4
                //                        5 - Sales Price 5
                //                        6 - Sales Price 6
                //                        7 - Sales Price 7
                //                        8 - Sales Price 8
                //                        9 - Sales Price 9
                //                        10 - Sales Price 10
                //                        11 - Sales Price 11
                //                        12 - Sales Price 12
                //                        13 - Sales Price 13
                //                        14 - Sales Price 14
                //                        15 - Sales Price 15
                //                        16 - Sales Price 16
                //                        17 - Sales Price 17
                //                        18 - Sales Price 18
                //                        19 - Sales Price 19
                //                        20 - Online Sales Price
                //                        21 - Cost From Auto Supplier
                store.AddDebtor(
                    debtori.DebtorID,//, in String debtorCode,
                    debtori.DrCategory,// in String debGroupCode,
                    debtori.Description,// in String companyName,
                    debtori.PriceList.ToString(),// priceListNumber,
                    -1,//in Int16 priceListItemsGPFlag,
                    "StringDefault",//in String salesPrice,
                    delete,// in bool deleteFlag,
                    debtori.TaxReference,// in String vatNumber,
                    (double)debtori.DocDiscount,//in Double docDiscount,
                    debtori.ContactName,// in String contactName,
                    debtori.ContactNumber,// in String contactNumber,
                    debtori.CustomerTerms,// in String customerTerms,
                    (double)debtori.CreditLimit,//in Double creditLimit,
                    (double)debtori.CurrentBalance,// in Double amountCurrent,
                    (double)debtori.ThirtyBalance,// in Double amountCurrentOne,
                    (double)debtori.SixtyBalance,// in Double amountCurrentTwo,
                    (double)debtori.NinetyBalance,// in Double amountCurrentThree,
                    (double)debtori.OneTwentyBalance,// in Double amountCurrentFour,
                    debtori.LastInvDate ?? System.DateTime.MinValue,// in DateTime dateLastInvoice,
                    (double)debtori.LastInvAmt,// in Double amountLastInvoice,
                    debtori.LastPayDate ?? System.DateTime.MinValue,// in DateTime datelastReceipt,
                    (double)debtori.LastPayAmt,// in Double amountLastReceipt,
                    debtori.DateOfData ?? System.DateTime.MinValue,// in DateTime dateDetails,
                    true,//in Boolean printStatement,
                    "StringDefault",// in String userName,
                    "StringDefault",//in String userPassword,
                    "StringDefault",// in String newDebtorCode,
                    allow,
                    false,
                    -1,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    -1.79769313486231E+308,
                    debtori.SalesPerson,// in String salesRepCode,
                    -1,//in Int16 repCommissionFlag,
                    "StringDefault",
                    "StringDefault",
                    (double)debtori.OneFiftyBalance,
                    (double)debtori.OneEightyBalance,
                    -1,
                    debtori.UDF001,// in String layby,
                    debtori.TaxReference,// in String tradingName,
                    debtori.Exempt ?? false, // in Boolean exempt, pick up from integrator db
                    debtori.ExemptRef, //in string exemptI,
                    0); //in Int16 mCompany);

                // Recreated as -1 and false for every debtor because AddDebtorStaff takes them by
                // ref and may change them. Their values after the call are not read.
                short staffFlag = -1;
                bool staffSwitch = false;
                store.AddDebtorStaff(debtori.EmailID,
                    debtori.DebtorID,
                    "StringDefault",
                    debtori.ContactName,
                    debtori.PosAddress1,
                    debtori.PosAddress2,
                    debtori.PosAddress3,
                    debtori.PosAddress5,
                    debtori.PosAddress4,
                    debtori.CountryCode,
                    debtori.ContactNumber,
                    debtori.MobileNo,
                    "StringDefault",
                    debtori.ContactName,
                    debtori.DelAddress1,
                    debtori.DelAddress2,
                    debtori.DelAddress3,
                    debtori.DelAddress5,
                    debtori.DelAddress4,
                    debtori.CountryCode,
                    debtori.ContactNumber,
                    debtori.MobileNo,
                    DateTime.MinValue,
                    -1,
                    "StringDefault",
                    "StringDefault",
                    delete,
                    "StringDefault",
                    "StringDefault",
                    "StringDefault",
                    "StringDefault",
                    ref staffFlag,
                    ref staffSwitch,
                    "StringDefault",
                    debtori.DeliveryAddressID);
                // Called once per debtor, after both its debtor record and its staff record have
                // been added.
                store.LockDebtor();
            }
        }

        //for updating Debtor address information in Pastel system
        internal static void generateDeliveryAddressXML(Store store, String debtorID)
        {
            if (debtorConn.State != ConnectionState.Open) debtorConn.Open();

            // Reads only this debtor's pending addresses, so the method has to be called once per
            // debtor. Unlike generateDebtorXML, no LockDebtor call follows the additions.
            var deliveryAddresses = debtorConn.Query<Data.DeliveryAddress>("SELECT * FROM eDeliveryAddress WHERE ActionIND <> 'S' And DebtorID = @id", new { id = debtorID });

            bool delete = false;
            foreach (DeliveryAddress deliveryAddress in deliveryAddresses)
            {
                if (deliveryAddress.ActionIND == "D") delete = true;
                else delete = false;

                short staffFlag = -1;
                bool staffSwitch = false;
                // Uses the same argument layout as the staff call in generateDebtorXML.
                // ShippingContact fills both contact-name positions, PostalCode precedes
                // StateProvince in each half, and ContactNumber2 and ShippingContactNumber2 take
                // the slots where the debtor call sends MobileNo.
                store.AddDebtorStaff(deliveryAddress.EmailAddress,
                    deliveryAddress.DebtorID,
                    "StringDefault",
                    deliveryAddress.ShippingContact,
                    deliveryAddress.AddressLine1,
                    deliveryAddress.AddressLine2,
                    deliveryAddress.City,
                    deliveryAddress.PostalCode,
                    deliveryAddress.StateProvince,
                    deliveryAddress.CountryCode,
                    deliveryAddress.ContactNumber,
                    deliveryAddress.ContactNumber2,
                    "StringDefault",
                    deliveryAddress.ShippingContact,
                    deliveryAddress.ShippingAddressLine1,
                    deliveryAddress.ShippingAddressLine2,
                    deliveryAddress.ShippingCity,
                    deliveryAddress.ShippingPostalCode,
                    deliveryAddress.ShippingStateProvince,
                    deliveryAddress.ShippingCountryCode,
                    deliveryAddress.ShippingContactNumber,
                    deliveryAddress.ShippingContactNumber2,
                    DateTime.MinValue,
                    -1,
                    "StringDefault",
                    "StringDefault",
                    delete,
                    "StringDefault",
                    "StringDefault",
                    "StringDefault",
                    "StringDefault",
                    ref staffFlag,
                    ref staffSwitch,
                    "StringDefault",
                    deliveryAddress.DeliveryAddressID);
            }
        }

        /// <summary>
        /// Runs the debtor age analysis on the data at path, using the current local time as the
        /// as-of date passed by ref. Nothing from eDebtor or iPastel is involved.
        /// </summary>
        internal static void runAgeing(String path)
        {
            int result;
            DateTime currentDate = DateTime.Now;
            AgeingClass ageing = new AgeingClass();
            ageing.DataPath = path;
            result = ageing.CalcDebtorsAgeAnalysis(ref currentDate);
        }

        /// <summary>
        /// Copies the last 30 days of statement documents for one debtor from the source into
        /// eDebtorStatementHeader, and, for invoices and credit notes, their lines into
        /// eDebtorStatementLines. The window runs from DateTime.Now minus 30 days to DateTime.Now,
        /// each read separately. The eDebtor flag, the header insert and the line inserts are
        /// separate statements with no transaction, so a failure partway through leaves the earlier
        /// rows in place.
        /// </summary>
        internal static void getStatement(String debtorID)
        {
            List<Edge_Data.Custom_Objects.StatementHeader> statementHeaders = iPastel.getStatementHeaders(debtorID, DateTime.Now.AddDays(-30), DateTime.Now);
            // A null result ends the method with no writes. An empty list also writes nothing, and
            // in that case the debtor is not flagged 'U' either.
            if (statementHeaders == null)
            {
                return;
            }

string insertString = @"
insert into eDebtorStatementHeader (
DebtorID,
DocumentNumber,
DocumentType,
DocumentDate,
Reference,
AddressLine1,
AddressLine2,
AddressLine3,
AddressLine4,
AddressLine5,
ContactPerson,
ContactNumber,
Period,
DueDate,
ExclTotal,
TotalTax,
TotalDiscount,
InclTotal,
OutstandingAmt,
Message1,
Message2,
Message3,
TermsMessage1,
TermsMessage2,
TermsMessage3,
InclExcl,
RepCode,
DiscountPercent,
ActionIND
) VALUES (
@DebtorID,
@DocumentNumber,
@DocumentType,
@DocumentDate,
@Reference,
@AddressLine1,
@AddressLine2,
@AddressLine3,
@AddressLine4,
@AddressLine5,
@ContactPerson,
@ContactNumber,
@Period,
@DueDate,
@ExclTotal,
@TotalTax,
@TotalDiscount,
@InclTotal,
@OutstandingAmt,
@Message1,
@Message2,
@Message3,
@TermsMessage1,
@TermsMessage2,
@TermsMessage3,
@InclExcl,
@RepCode,
@DiscountPercent,
@ActionIND
)";
            foreach (StatementHeader statementHeader in statementHeaders)
            {
                // Flags the requested debtorID, not the header's DebtorID, and repeats for every
                // header. As a result, generateDebtorXML resends the debtor whenever it has at
                // least one statement document in the window.
                debtorConn.Execute("update eDebtor set ActionIND = 'U' where DebtorID = @DebtorID",
                    new { DebtorID = debtorID });
                // InclExcl is stored as the text "Incl" or "Excl" from the Inclusive flag.
                // ActionIND is copied from the header as the source returned it, not set here.
                debtorConn.Execute(insertString,
                    new { DebtorID = statementHeader.DebtorID,
                        DocumentNumber = statementHeader.DocumentNumber,
                        DocumentType = statementHeader.DocumentType,
                        DocumentDate = statementHeader.DocumentDate,
                        Reference = statementHeader.Reference,
                        AddressLine1 = statementHeader.AddressLine1,
                        AddressLine2 = statementHeader.AddressLine2,
                        AddressLine3 = statementHeader.AddressLine3,
                        AddressLine4 = statementHeader.AddressLine4,
                        AddressLine5 = statementHeader.AddressLine5,
                        ContactPerson = statementHeader.ContactPerson,
                        ContactNumber = statementHeader.ContactNumber,
                        Period = statementHeader.Period,
                        DueDate = statementHeader.DueDate,
                        ExclTotal = statementHeader.ExclTotal,
                        TotalTax = statementHeader.TotalTax,
                        TotalDiscount = statementHeader.TotalDiscount,
                        InclTotal = statementHeader.InclTotal,
                        OutstandingAmt = statementHeader.OutstandingAmt,
                        Message1 = statementHeader.Message1,
                        Message2 = statementHeader.Message2,
                        Message3 = statementHeader.Message3,
                        TermsMessage1 = statementHeader.TermsMessage1,
                        TermsMessage2 = statementHeader.TermsMessage2,
                        TermsMessage3 = statementHeader.TermsMessage3,
                        InclExcl = statementHeader.Inclusive ? "Incl" : "Excl",
                        RepCode = statementHeader.RepCode,
                        DiscountPercent = statementHeader.DiscountPercent,
                        ActionIND = statementHeader.ActionIND
                });

                // Lines are fetched only for a type that is exactly "Tax Invoice" or that starts
                // with "Credit Note"; every other document type gets a header row only.
                if ((statementHeader.DocumentType == "Tax Invoice") ||
                    (statementHeader.DocumentType.StartsWith("Credit Note")))
                {
                    // Requested with the header's own DebtorID and DocumentNumber, so there is one
                    // source call per qualifying document.
                    List<Edge_Data.Custom_Objects.StatementLine> statementLines = iPastel.getStatementLines(statementHeader.DebtorID, statementHeader.DocumentNumber);
                    string statementLineInsertString = @"
insert into eDebtorStatementLines (
    DebtorID,
    DocumentType,
    DocumentNumber,
    LineNumber,
    ItemCode,
    ItemDescription,
    ItemQty,
    UnitPrice,
    TaxAmount,
    ExclusiveAmount,
    DiscountPercentage,
    DiscountAmount,
    UnitUsed
) values (
    @DebtorID,
    @DocumentType,
    @DocumentNumber,
    @LineNumber,
    @ItemCode,
    @ItemDescription,
    @ItemQty,
    @UnitPrice,
    @TaxAmount,
    @ExclusiveAmount,
    @DiscountPercentage,
    @DiscountAmount,
    @UnitUsed
)
";
                    foreach (Edge_Data.Custom_Objects.StatementLine statementLine in statementLines)
                    {
                        // The catch rethrows the same exception, so a failed line insert stops
                        // both loops and the method, and headers and lines written before it stay
                        // in the tables.
                        try
                        {
                            // A null UnitUsed is stored as an empty string; every other value is
                            // copied as returned.
                            debtorConn.Execute(statementLineInsertString,
                                    new
                                    {
                                        DebtorID = statementLine.DebtorID,
                                        DocumentType = statementLine.DocumentType,
                                        DocumentNumber = statementLine.DocumentNumber,
                                        LineNumber = statementLine.LineNumber,
                                        ItemCode = statementLine.ItemCode,
                                        ItemDescription = statementLine.ItemDescription,
                                        ItemQty = statementLine.ItemQty,
                                        UnitPrice = statementLine.UnitPrice,
                                        TaxAmount = statementLine.TaxAmount,
                                        ExclusiveAmount = statementLine.ExclusiveAmount,
                                        DiscountPercentage = statementLine.DiscountPercentage,
                                        DiscountAmount = statementLine.DiscountAmount,
                                        UnitUsed = statementLine.UnitUsed ?? ""
                                    }
                                );
                        } catch (Exception)
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends every row from both statement tables to the store, all headers first and then all
        /// lines, with no ActionIND filter and no filter by debtor. Unlike the other generate
        /// methods, it does not open debtorConn itself, and nothing here deletes or re-marks the
        /// rows afterwards.
        /// </summary>
        internal static void generateDebtorStatementXML(Edge1XML.Store store)
        {
            string sql = $"select * from eDebtorStatementHeader";
            var eDebtorStatementHeaders = debtorConn.Query<Edge_Data.Custom_Objects.StatementHeader>(sql).ToList();

            
            foreach (Edge_Data.Custom_Objects.StatementHeader statementHeader in eDebtorStatementHeaders)
            {
                // The numeric document type is 1 only for an exact "Tax Invoice" or "Credit Note"
                // and 0 otherwise. A type that merely starts with "Credit Note" therefore gets 0
                // here, even though getStatement loaded its lines. DocumentDate and DueDate are
                // sent through ToString, so their text follows the current culture. The days
                // argument is fixed at -1 and startTransactions at false.
                int documentType = (statementHeader.DocumentType == "Tax Invoice" || statementHeader.DocumentType == "Credit Note") ? 1 : 0;

                //Col	Span	JName	Type	Description
                //0	1	debtorCode	str	Debtor code for which the statement is printed
                //1	2	documentNo	str	documentNo
                //2	3	documentType	str	documentType
                //3	4	date	dbl	date
                //4	5	reference	str	reference
                //5	6	address1	str	address1
                //6	7	address2	str	address2
                //7	8	address3	str	address3
                //8	9	address4	str	address4
                //9	10	attentionOf	str	attentionOf
                //10	11	telephone	str	telephone
                //11	12	incl	dbl	incl
                //12	13	outstanding	dbl	outstanding
                //13	14	days	dbl	days
                //14	15	dueDate	dte	dueDate
                //15	19	message1	str	message1
                //16	20	message2	str	message2
                //17	21	message3	str	message3
                //18	22	changed	bol	changed
                store.AddDebtorStatementHeader(statementHeader.DebtorID, //in string debtorCode, 
                    statementHeader.DocumentNumber, //in string documentNo,
                    statementHeader.DocumentType,// in string documentType,
                    statementHeader.DocumentDate.ToString(),// in DateTime date,
                    statementHeader.Reference, //in string reference,
                    statementHeader.AddressLine1, //in string address1,
                    statementHeader.AddressLine2, //in string address2,
                    statementHeader.AddressLine3, //in string address3,
                    statementHeader.AddressLine4, //in string address4,
                    statementHeader.AddressLine5, //in string address5,
                    statementHeader.AddressLine6, //in string address6,
                    statementHeader.AddressLine7, //in string address7,
                    statementHeader.ContactPerson,// in string attentionOf,
                    statementHeader.ContactNumber,// in string telephone,
                    Convert.ToDouble(statementHeader.InclTotal), //in double incl,
                    Convert.ToDouble(statementHeader.OutstandingAmt),// in double outstanding,
                    -1d,//in double days,
                    Convert.ToInt16(documentType), //in Int16 documentType,
                    false,//in Boolean startTransactions,
                    statementHeader.DueDate.ToString(),//in DateTime dueDate,
                    statementHeader.TermsMessage1, //payment terms for the statement.
                    statementHeader.TermsMessage2, //payment terms for the statement.
                    statementHeader.TermsMessage3, //payment terms for the statement.
                    statementHeader.Message1,//in string message1,
                    statementHeader.Message2,//in string message2,
                    statementHeader.Message3,//in string message3,
                    statementHeader.Inclusive ? "Incl" : "Excl",
                    //rep assigned to the invoice
                    statementHeader.RepCode
                    //2022/07/05 - push through percentage discount applied to the invoice
                    ,statementHeader.DiscountPercent
                    );
            }

            // Lines are read in one query after all headers have been sent, so the store receives
            // every header before any line.
            sql = $"select * from eDebtorStatementLines";
            List<Edge_Data.Custom_Objects.StatementLine> statementLines = debtorConn.Query<Edge_Data.Custom_Objects.StatementLine>(sql).ToList();
            foreach (Edge_Data.Custom_Objects.StatementLine statementLine in statementLines)
            {
                // Numeric columns are converted to double. DiscountPercentage is passed before
                // ExclusiveAmount, and a fixed false sits between ExclusiveAmount and
                // DiscountAmount.
                store.AddDebtorStatementLines(statementLine.DebtorID,
                    statementLine.DocumentNumber,
                    statementLine.DocumentType,
                    Convert.ToDouble(statementLine.LineNumber),
                    statementLine.ItemCode,
                    statementLine.ItemDescription,
                    Convert.ToDouble(statementLine.ItemQty),
                    Convert.ToDouble(statementLine.UnitPrice),
                    Convert.ToDouble(statementLine.TaxAmount),                    
                    Convert.ToDouble(statementLine.DiscountPercentage),
                    Convert.ToDouble(statementLine.ExclusiveAmount),
                    false,
                    Convert.ToDouble(statementLine.DiscountAmount),
                    statementLine.UnitUsed
                    );
            }

        }


    }
}
