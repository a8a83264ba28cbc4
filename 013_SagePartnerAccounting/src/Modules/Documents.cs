/*
 * Reads a company's sales and purchase document history from two Btrieve files, a header file and
 * a line-detail file, and returns it as DataTables, typed lists or a combined Document object. The
 * constructor creates the two Btrieve objects, which are static, and points them at the given
 * company folder, so every instance and the static methods share whichever pair was created last.
 * Lookup methods open the files through ModuleHelper, position on a key index, copy each matching
 * record into a HistoryHeaderT or HistoryLinesT, then close only what they opened. Document.Fill
 * chains the header lookup and the line lookup under one open of both files.
 */
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Documents;
using System;

using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Sage.PartnerAccounting.Modules
{
    public class Documents : IDisposable
    {
        /// <summary>
        /// Static and shared: the static lookups here and in Document use these objects, so a
        /// Documents instance must be constructed first or they are null.
        /// </summary>
        private static BTCALL_VerX.HisHeaderT _hisHeader = null;
        private static BTCALL_VerX.HisDetailT _hisDetail = null;
        string dbPath = string.Empty;

        /// <summary>
        /// Numeric codes stored in the history document-type field; dtInvoice and dtPurchInvoice
        /// are aliases holding the same values as CustomerInvoice (3) and SupplierInvoice (8).
        /// </summary>
        public enum enmDocumentType
        {
            CustomerQuotation = 1,
            CustomerSalesOrder = 2,
            CustomerInvoice = 3,
            CustomerCreditNote = 4,
            CustomerDebitNote = 5,
            SupplierPurchaseOrder = 6,
            SupplierGRN = 7,
            SupplierInvoice = 8,
            SupplierReturn = 9,
            SupplierCredit = 10,
            dtInvoice = CustomerInvoice,
            dtPurchInvoice = SupplierInvoice
        }

        /// <summary>
        /// Each call replaces the static Btrieve objects, so an earlier instance's files are
        /// redirected to this company path.
        /// </summary>
        public Documents(string CompanyPath)
        {
            dbPath = CompanyPath;

            _hisHeader = new BTCALL_VerX.HisHeaderT();
            _hisDetail = new BTCALL_VerX.HisDetailT();

            // use the passed Company Path along with the HistHeader/Detail File Name (last component)
            _hisHeader.FileName = System.IO.Path.Combine(CompanyPath, System.IO.Path.GetFileName(_hisHeader.FileName));
            _hisDetail.FileName = System.IO.Path.Combine(CompanyPath, System.IO.Path.GetFileName(_hisDetail.FileName));

            _hisHeader.ConvertData = true;
            _hisDetail.ConvertData = true;
        }

        /// <summary>
        /// Exceptions from releasing the Btrieve objects are swallowed, and the finally block still
        /// forces a collection.
        /// </summary>
        public void Dispose()
        {
            // ensure Btrieve files are closed (in case something goes wrong)

            // The (ModuleHelper.OpenBtrieveFile/CloseBtrieveFile Methods will tally up Opens/Closes and only
            // actually perform a file Open/Close when the tally reaches (or goes below 1).  This means it is
            // important to make sure files are all proeprly closed and no holes (ie unintentional Opens) are left
            // behind.
            try
            {
                ModuleHelper.DisposeOfBtObs(_hisHeader, _hisDetail);
            }
            catch { }
            finally
            {
                // uninitialise (clean-up) Btrieve
                GC.Collect();
            }
        }

        #region "History Summary Methods and Functions"

        public DataTable GetHistoryHeaderTable()
        {
            return ModuleHelper.GetDataTable<HistoryHeaderT>(_hisHeader);
        }

        /// <summary>
        /// Returns the whole detail file as a table through ModuleHelper; documentType and
        /// documentNumber are not passed on.
        /// </summary>
        public DataTable GetHistoryLinesTable(Int32 documentType, string documentNumber)
        {
            return ModuleHelper.GetDataTable<HistoryLinesT>(_hisDetail);
        }

        public List<HistoryHeaderT> GetHistoryHeaderList()
        {
            return ModuleHelper.GetList<HistoryHeaderT>(_hisHeader);
        }

        public List<HistoryLinesT> GetHistoryLinesList()
        {
            return ModuleHelper.GetList<HistoryLinesT>(_hisDetail);
        }

        /// <summary>
        /// Works on the static _hisDetail object, so it needs a prior Documents constructor call;
        /// it returns an empty list when no line matches.
        /// </summary>
        public static List<HistoryLinesT> GetHistoryLinesList(Int32 documentType, string documentNumber)
        {
            object[] btObjects = new object[] { _hisDetail };

            List<HistoryLinesT> poco = new List<HistoryLinesT>();

            // openedHere records whether this call opened the file, so a caller that already holds
            // it open, such as Document.Fill, keeps it open afterwards.
            bool openedHere = ModuleHelper.OpenBtrieveFiles(btObjects);

            // document type and document number are the first two data components of the binary key so can be used for both FIELD and SEGMENT based indexes

            // first try to find the index which is based solely on document type and document number
            _hisDetail.set_Field(BTCALL_VerX.HisDetailT_Fields.HDDocumentType, 0, 0, documentType);
            _hisDetail.set_Field(BTCALL_VerX.HisDetailT_Fields.HDDocumentNumber, 0, 0, documentNumber);
            // Index 6 begins with document type then document number, so the raw key built from
            // these two fields can position on the first line of the document.
            string key = _hisDetail.RawKeyValue((short)6);   // 2 + 4 ; 2 is for Document Type; 4 is for long document number * ; x for SEGMENT INDEX type
            _hisDetail.Set_KeyNumberIndex((short)6);

            // A non-zero status means no line with that exact key exists, and the list stays
            // empty.
            if (_hisDetail.GET_EQUAL(ref key) == 0)
            {
                _hisDetail.FROMFILE();
                // Lines are read in index order and the walk stops at the first record whose type
                // or number differs, or when MoveNext fails at end of file.
                while ((_hisDetail.STATUS_ == 0) && (_hisDetail.get_Field(BTCALL_VerX.HisDetailT_Fields.HDDocumentType, 0, 0) == documentType) && (_hisDetail.get_Field(BTCALL_VerX.HisDetailT_Fields.HDDocumentNumber, 0, 0) == documentNumber))
                {
                    HistoryLinesT temp = new HistoryLinesT();
                    // A fresh HistoryLinesT per record is needed, because the Btrieve buffer is
                    // overwritten by the next MoveNext.
                    ModuleHelper.AssignBtrieveObjectToClass(_hisDetail, temp);
                    poco.Add(temp);
                    _hisDetail.MoveNext();
                }
            }

            if (openedHere) ModuleHelper.CloseBtrieveFiles(btObjects);
            return poco;
        }
        #endregion

        #region "History Document Header Methods and Functions"

        /// <summary>
        /// Opens, reads and closes the files inside Fill; Lines stay null when no header is found.
        /// </summary>
        public Document CreateDocumentInstance(Int32 documentType, string documentNumber)
        {
            Document doc = new Document();
            doc.Fill(documentType, documentNumber);

            return doc;
        }

        public Document CreateDocumentInstance()
        {
            return new Document();
        }

        /// <summary>
        /// Opens nothing itself; it uses whatever open state _hisHeader has, which Document.Fill
        /// provides by opening both files around the call.
        /// </summary>
        public static HistoryHeaderT GetHistoryHeader(Int32 documentType, string documentNumber)
        {
            // document type and document number are the first two data components of the binary key so can be used for both FIELD and SEGMENT based indexes

            // first try to find the index which is based solely on document type and document number
            _hisHeader.set_Field(BTCALL_VerX.HisHeaderT_Fields.HHDocumentNumber, 0, 0, documentNumber);
            _hisHeader.set_Field(BTCALL_VerX.HisHeaderT_Fields.HHDocumentType, 0, 0, documentType);
            // Key index 4 starts with document type and number, so setting only these two fields
            // is enough to build a key for the exact header.
            string key = _hisHeader.RawKeyValue((short)4);   // 2 + 2 ; 2 is for Document Type; 2 is for short document number * ; x for SEGMENT INDEX type
            
            return ModuleHelper.GetObject<HistoryHeaderT>(_hisHeader, 4, key);
        }

        /// <summary>
        /// SetClassSpecifics fills the Btrieve object, id and key by reference; ModuleHelper.Update
        /// then receives them with key index 0.
        /// </summary>
        public Int32 Update(object dataObj)
        {
            object btObj = null;
            string id = string.Empty;
            string key = string.Empty;

            SetClassSpecifics(dataObj, ref btObj, ref id, ref key);

            return ModuleHelper.Update(dataObj, btObj, (Int32)0, key);
        }

        public Int32 UpdateHistoryHeaderDataTable(System.Data.DataTable dataTable)
        {
            return ModuleHelper.Update(dataTable, _hisHeader);
        }

        public Int32 Insert(object dataObj)
        {
            object btObj = null;
            Int32 result = 0;
            string id = string.Empty;
            string key = string.Empty;

            SetClassSpecifics(dataObj, ref btObj, ref id, ref key);

            return result;
        }

        #endregion

        #region "History Documents Recall Methods and Functions"

        /// <summary>
        /// Passes currency code 0 rather than null, so only documents whose currency code is 0 are
        /// returned by this overload.
        /// </summary>
        public List<HistoryHeaderT> GetRecentDocumentList(enmDocumentType DocumentType,
                                                                string AccountNumber,
                                                                DateTime FromDate,
                                                                int NumRecs)
        {
            return (GetRecentDocumentList(DocumentType, AccountNumber, FromDate, NumRecs, 0));
        }

        /// <summary>
        /// A null currencyCode disables the currency filter; any other value, including 0, keeps
        /// only headers with that exact code.
        /// </summary>
        public List<HistoryHeaderT> GetRecentDocumentList(enmDocumentType DocumentType,
                                                                string AccountNumber,
                                                                DateTime FromDate,
                                                                int NumRecs,
                                                                int? currencyCode)
        {
            List<HistoryHeaderT> result = new List<HistoryHeaderT>();
            List<HistoryHeaderT> result2 = new List<HistoryHeaderT>();

            string key = "";
            int retVal = 0;
            int i = 0;

            bool openedHere = ModuleHelper.OpenBtrieveFile(_hisHeader);

            string loopAccountNumber = "";
            int loopDocumentType = 0;
            int currCode = 0;

            DateTime loopDocumentDate = DateTime.MinValue;

            // Index 1 orders headers by customer code, then document type, so all documents for
            // one account and type sit together.
            _hisHeader.Set_KeyNumberIndex((short)1);

            if (_hisHeader.IsOpen)
            {
                _hisHeader.set_Field(HisHeaderT_Fields.HHCustomerCode, 0, 0, AccountNumber);
                _hisHeader.set_Field(HisHeaderT_Fields.HHDocumentType, 0, 0, (Int16)DocumentType);
                // An empty document number keeps the key at the lowest point for this account and
                // type before GET_NEAREST positions on the file.
                _hisHeader.set_Field(HisHeaderT_Fields.HHDocumentNumber, 0, 0, "");
                _hisHeader.set_Field(HisHeaderT_Fields.HHDate, 0, 0, FromDate);
                key = _hisHeader.RawKeyValue((short)1);

                retVal = _hisHeader.GET_NEAREST(ref key);

                if (retVal == 0)     // FILE FOUND
                {

                    _hisHeader.FROMFILE();
                    loopAccountNumber = _hisHeader.get_Field(HisHeaderT_Fields.HHCustomerCode, 0, 0);
                    loopDocumentType = _hisHeader.get_Field(HisHeaderT_Fields.HHDocumentType, 0, 0);
                    loopDocumentDate = _hisHeader.get_Field(HisHeaderT_Fields.HHDate, 0, 0);
                    currCode = _hisHeader.get_Field(HisHeaderT_Fields.HHCurrencyCode, 0, 0);

                    // The walk ends at the first record for another account or type, or at a
                    // non-zero status.
                    while ((retVal == 0) && (loopAccountNumber == AccountNumber) && (loopDocumentType == (Int16)DocumentType))
                    {

                        // Date and currency are checked per record rather than ending the loop,
                        // because the index is not ordered by date within an account and type.
                        if ((loopDocumentDate >= FromDate) && ((currCode == currencyCode) || !currencyCode.HasValue))
                        {
                            HistoryHeaderT temp = new HistoryHeaderT();
                            ModuleHelper.AssignBtrieveObjectToClass(_hisHeader, temp);
                            result.Add(temp);
                            i++;
                        }

                        // The loop fields are refreshed only on success, so a failed MoveNext
                        // leaves retVal non-zero and ends the loop.
                        _hisHeader.MoveNext();
                        retVal = _hisHeader.STATUS_;

                        if (retVal == 0)     // FILE FOUND
                        {
                            loopAccountNumber = _hisHeader.get_Field(HisHeaderT_Fields.HHCustomerCode, 0, 0);
                            loopDocumentType = _hisHeader.get_Field(HisHeaderT_Fields.HHDocumentType, 0, 0);
                            loopDocumentDate = _hisHeader.get_Field(HisHeaderT_Fields.HHDate, 0, 0);
                            currCode = _hisHeader.get_Field(HisHeaderT_Fields.HHCurrencyCode, 0, 0);
                        }
                    }
                }
            }

            if (openedHere)
            {
                ModuleHelper.CloseBtrieveFile(_hisHeader);
            }

            // i counts the headers kept; with none kept the method returns the empty result2.
            if (i > 0)
            {
                // Sorting happens after the scan: newest date first, ties broken by higher
                // document number, then the first NumRecs are kept. For example, dates 5, 3, 3 and
                // 1 with NumRecs 2 give the 5 and whichever 3 has the higher number; NumRecs 0
                // gives an empty list.
                result2 = result.OrderByDescending(x => x.DocumentDate).ThenByDescending(x => x.DocumentNumber).Take(NumRecs).ToList();
            }

            return result2;
        }
        #endregion

        #region "SetClassSpecifics"

        private static void SetClassSpecifics(object dataObj, ref object btObj, ref string Id, ref string key)
        {
        }

        #endregion

        /// <summary>
        /// Each OpenFiles should be paired with one CloseFiles so the ModuleHelper open count
        /// returns to its level; methods called in between then find the files already open and
        /// leave them open.
        /// </summary>
        public void OpenFiles()
        {
            ModuleHelper.OpenBtrieveFiles(_hisHeader, _hisDetail);
        }

        public void CloseFiles()
        {
            ModuleHelper.CloseBtrieveFiles(_hisHeader, _hisDetail);
        }

        #region "History Internal Classes"

        /// <summary>
        /// Holds one history document: its header and, when the header exists, its lines.
        /// </summary>
        public class Document
        {
            public HistoryHeaderT _Header;
            public List<HistoryLinesT> _Lines;

            internal Document() 
            {
            }

            /// <summary>
            /// Opening both files first makes the nested header and line lookups run against
            /// already open files, so they are opened and closed once here; when no header is
            /// found, _Lines is left unchanged.
            /// </summary>
            public void Fill(Int32 documentType, string documentNumber)
            {
                object[] btObjects = new object[] { _hisHeader, _hisDetail };

                bool openedHere = ModuleHelper.OpenBtrieveFiles(btObjects);

                _Header = GetHistoryHeader(documentType, documentNumber);
                
                if (_Header != null)
                {
                    _Lines = Documents.GetHistoryLinesList(documentType, documentNumber);
                }

                if (openedHere) ModuleHelper.CloseBtrieveFiles(btObjects);
            }
        }

        #endregion
    }
}
