// The capture approval window over a company folder: a new folder gets a ledger (periods, a bank,
// expense accounts, a tax type, a journal entry type) and three captured documents with their
// images, written through part 013 and its BTCALL_VerX stand-in, as the capture service would.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.GeneralLedger;
using Sage.PartnerAccounting.Modules;
using Sage.Pastel.Partner.Accounting.SageCapture;

namespace PartnerAccounting
{
    /// <summary>
    /// Static helpers behind the capture job: Run shows the approval window over a company folder
    /// and prints what it left behind, and MakeCompany seeds a new folder with ledger files,
    /// settings and three captured documents.
    /// </summary>
    public static class Capture
    {
        /// <summary>
        /// Seeds the folder first when needed, then opens the data layer and shows the window
        /// modally. Once the window closes, it lists the processed expense rows, the pending count
        /// and the batch lines of the bank's entry type. The return value is 0 whenever the method
        /// completes.
        /// </summary>
        public static int Run(string folder)
        {
            // Directory.GetFiles counts only files directly inside the folder, so a folder that
            // exists but holds only subfolders is also seeded. A folder with any file in it is
            // opened as it is.
            if (!Directory.Exists(folder) || Directory.GetFiles(folder).Length == 0) MakeCompany(folder);
            var dal = new SageCaptureDAL(folder, string.Empty);
            // Literals turns the dictionary into a 100-element array by index: index 37 becomes
            // "Image not readable", while index 0, which has no text, becomes "Literal 0".
            dal.Literals = Program.Literals(DalLiterals, 100);
            // The window receives this same data layer object, which the queries below read
            // through after the window closes. The expense type goes in as its int value, the same
            // value the listing below uses.
            var form = new SageCaptureForm(dal, SageCaptureForm.enmSageCaptureFormMode.modeEditAndProcess, Program.CompanyDatabase,
                (int)enmSageCaptureTransactionType.sageCaptureExpense, Program.UserId, Program.Literals(FormLiterals, 100));
            // ShowDialog blocks until the window is closed, so nothing below runs while it is
            // open.
            form.ShowDialog();

            int expense = (int)enmSageCaptureTransactionType.sageCaptureExpense;
            // Processed rows are printed with their reference, description, approval flag and
            // rejection reason; pending rows are only counted.
            foreach (DataRow r in dal.GetSageCaptureTable(expense, enmProcessState.Processed).Rows)
                Console.WriteLine("Processed: " + r["Reference"] + " | " + r["Description"] + " | approved " + r["Approved"] + " | " + r["RejectionReason"]);
            Console.WriteLine("Pending: " + dal.GetSageCaptureTable(expense, enmProcessState.Pending).Rows.Count);
            // The entry type is looked up by the account code 8400000, the same code MakeCompany
            // gives the bank ledger account and the cash book bank setting. The using block
            // disposes the ledger before the data layer.
            using (var gl = new GeneralLedger(folder))
                foreach (DataRow r in gl.GetGLBatchTrnLines(Program.UserId, dal.GetEntryType("8400000", 0)).Rows)
                    Console.WriteLine("Batch line: " + r["GDC"] + " " + r["Account"] + " " + r["Amount"] + " " + r["BatchRef"]);
            // The data layer is disposed only after the ledger loop, since that loop still calls
            // GetEntryType on it.
            dal.Dispose();
            return 0;
        }

        /// <summary>
        /// Writes an empty file for every concrete record type, then fills in the settings,
        /// financial categories, three ledger accounts and two tax types. Last, it saves three
        /// receipt images with one approval row each. Existing files with the same names are
        /// overwritten with empty ones.
        /// </summary>
        public static void MakeCompany(string folder)
        {
            Directory.CreateDirectory(folder);
            // Each concrete subclass of BtRecord in that assembly is created through its
            // parameterless constructor, only to read its default FileName.
            foreach (Type t in typeof(BtRecord).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(BtRecord)) && !t.IsAbstract))
            {
                string name = ((BtRecord)Activator.CreateInstance(t)).FileName;
                // Types whose FileName is empty get no file.
                if (name != "") File.WriteAllText(Path.Combine(folder, name), "");
            }
            // The period dates follow the current calendar year, so a company made in a later year
            // gets later periods.
            int year = DateTime.Today.Year;
            // The list alternates field key and value, the shape Add reads in pairs.
            // NumberPeriods_01 is set to 12, though the loop below writes 13 periods.
            var parm = new List<object> { GParmT_Fields.NumberPeriods_01, 12 };
            // For p = 2 the start is February 1 and the end is March 1 minus a day, the 28th or
            // 29th. The last-year pair is the same month one year earlier, and the description is
            // the month's short name in the current culture. p = 13 gives January of the next
            // year.
            for (int p = 1; p <= 13; p++)
            {
                DateTime start = new DateTime(year, 1, 1).AddMonths(p - 1);
                parm.AddRange(new object[] { Field("PerSDateThis_", p), start, Field("PerEDateThis_", p), start.AddMonths(1).AddDays(-1),
                    Field("PerSDateLast_", p), start.AddYears(-1), Field("PerEDateLast_", p), start.AddYears(-1).AddMonths(1).AddDays(-1), Field("PerDescThis_", p), start.ToString("MMM") });
            }
            // Entry types 1, 2 and 5 get descriptions and settings. Entry type 1 is also the first
            // cash book entry type, with 8400000 as its bank.
            parm.AddRange(new object[] { GParmT_Fields.TypeDesc_01, "Receipts", GParmT_Fields.TypeDrCr_01, "D", GParmT_Fields.AllowGDC_01, "4", GParmT_Fields.TypeDesc_02, "Payments", GParmT_Fields.TypeDrCr_02, "C", GParmT_Fields.AllowGDC_02, "4",
                GParmT_Fields.TypeDesc_05, "Journals", GParmT_Fields.AllowGDC_05, "1", GParmT_Fields.CBFirstEntryType_01, 1, GParmT_Fields.CBBank_01, "8400000" });
            Add<GParmT>(folder, parm.ToArray());
            // With plain integers as keys, Add sets fields by index: field 1 gets the category
            // number and field 2 its name. Categories 60 and 105 are the ones the ledger accounts
            // below refer to.
            Add<FinCodeFileT>(folder, 1, 60, 2, "Bank");
            Add<FinCodeFileT>(folder, 1, 105, 2, "Expenses");
            // One opened account file takes all three inserts and is closed once after them.
            AccountT accounts = Open<AccountT>(folder);
            ModuleHelper.Insert(new LedgerMasterT { Code = "8400000", Description = "Bank", FinancialCategory = 60 }, accounts);
            ModuleHelper.Insert(new LedgerMasterT { Code = "3000010", Description = "Travel", FinancialCategory = 105 }, accounts);
            ModuleHelper.Insert(new LedgerMasterT { Code = "3050000", Description = "Meals", FinancialCategory = 105 }, accounts);
            accounts.CLOSE_();
            // The second tax description is addressed by the index that GetFieldIndex(2) returns.
            // Because that key is not an Enum, Add converts it to int and sets the field by index.
            Add<TParmTaxBoxDescT>(folder, TParmTaxBoxDescT_Fields.TaxDesc_01, "Standard", TParmTaxBoxDescT_Fields.TaxDesc_01.GetFieldIndex(2), "Exempt");
            // Tax type 1 is 15 percent and tax type 2 is 0 percent, both with the same fixed
            // validity range; the approval rows below use tax type 1.
            Add<TParmT>(folder, TParmT_Fields.TaxPercent_01, 15.0, TParmT_Fields.TaxSDate_01, new DateTime(2020, 1, 1), TParmT_Fields.TaxEDate_01, new DateTime(2040, 12, 31),
                TParmT_Fields.TaxPercent_01.GetFieldIndex(2), 0.0, TParmT_Fields.TaxSDate_01.GetFieldIndex(2), new DateTime(2020, 1, 1), TParmT_Fields.TaxEDate_01.GetFieldIndex(2), new DateTime(2040, 12, 31));

            // CreateDirectory creates any missing intermediate folders and does nothing if the
            // path already exists.
            string images = Path.Combine(folder, "images", "Office365");
            Directory.CreateDirectory(images);
            // A second data layer over the freshly written files takes the three approval rows and
            // is disposed at the end.
            var dal = new SageCaptureDAL(folder, string.Empty);
            string[] what = { "Taxi to airport", "Lunch with client", "Parking" };
            // Row i gets amount 100 + 50i, that is 100, 150 and 200, an upload date i days ago and
            // a transaction date one day before the upload. References run R1 to R3, and only i =
            // 1 posts to the Meals account, the others to Travel.
            for (int i = 0; i < what.Length; i++)
            {
                string image = "receipt" + (i + 1) + ".png";
                // The using blocks dispose the bitmap and its Graphics once the PNG is saved,
                // before the row naming the image is inserted.
                using (var bitmap = new Bitmap(300, 400))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.DrawString("RECEIPT " + (i + 1) + "\n\n" + what[i] + "\n\nTotal " + (100 + 50 * i).ToString("0.00"), new Font(FontFamily.GenericSansSerif, 14), Brushes.Black, 20, 20);
                    bitmap.Save(Path.Combine(images, image), System.Drawing.Imaging.ImageFormat.Png);
                }
                // TaxAmount takes the 15 percent tax out of a tax-inclusive amount: 100 × 15 / 115
                // rounds to 13.04, 150 gives 19.57 and 200 gives 26.09. The local image location
                // holds the file name only, the remote one an inbox path.
                dal.InsertApprovalRow(new ApprovalRow
                {
                    GUID = Guid.NewGuid().ToString(), TrnType = enmSageCaptureTransactionType.sageCaptureExpense, UserId = Program.UserId,
                    UploadDate = DateTime.Today.AddDays(-i), TrnDate = DateTime.Today.AddDays(-i - 1), SenderEmail = "anna@example.com",
                    BankAccount = new SageCaptureAccount { AccountNumber = "8400000" }, OtherAccount = new SageCaptureAccount { AccountNumber = i == 1 ? "3050000" : "3000010" },
                    Reference = "R" + (i + 1), Description = what[i], TaxType = 1, Amount = 100 + 50 * i, TaxAmount = Math.Round((100 + 50 * i) * 15 / 115.0, 2),
                    JobCode = "", LocalImageLocation = image, RemoteImageLocation = "inbox/" + image
                });
            }
            dal.Dispose();
        }

        /// <summary>
        /// Builds the member name from the stem and a two-digit number, so ("PerSDateThis_", 3)
        /// gives PerSDateThis_03. Enum.Parse throws ArgumentException when no member has that name.
        /// </summary>
        private static GParmT_Fields Field(string stem, int n)
        {
            return (GParmT_Fields)Enum.Parse(typeof(GParmT_Fields), stem + n.ToString("00"));
        }

        /// <summary>
        /// Opens one record of type T in the folder, sets each key/value pair, inserts it as a
        /// single record and closes it. An Enum key sets the field by name; any other key is
        /// converted to int and sets the field by index. Arguments must come in pairs.
        /// </summary>
        private static void Add<T>(string folder, params object[] fieldValues) where T : BtRecord, new()
        {
            T r = Open<T>(folder);
            for (int i = 0; i < fieldValues.Length; i += 2)
            {
                if (fieldValues[i] is Enum) r.set_Field((Enum)fieldValues[i], fieldValues[i + 1]);
                else r.Set_FieldByIndex(Convert.ToInt32(fieldValues[i]), fieldValues[i + 1]);
            }
            r.INSERT();
            r.CLOSE_();
        }

        /// <summary>
        /// The record's default FileName is combined with the folder before OPEN_, so that default
        /// has to be a name relative to the company folder. The caller closes the record with
        /// CLOSE_.
        /// </summary>
        private static T Open<T>(string folder) where T : BtRecord, new()
        {
            T r = new T();
            r.FileName = Path.Combine(folder, r.FileName);
            r.OPEN_();
            return r;
        }

        /// <summary>The capture window's language texts, by index (63 to 66 for the reject window).</summary>
        public static readonly Dictionary<int, string> FormLiterals = new Dictionary<int, string>
        {
            { 2, "Captured Documents" }, { 3, "Approve" }, { 4, "Save" }, { 5, "Uploaded" }, { 6, "Date" }, { 7, "Approve" },
            { 8, "G/D/C" }, { 9, "Debit" }, { 10, "G/D/C" }, { 11, "Credit" }, { 12, "Reference" }, { 13, "Description" },
            { 14, "Tax" }, { 15, "Amount" }, { 16, "Tax Amount" }, { 17, "Job" }, { 18, "Sender" }, { 19, "Expense Account" },
            { 20, "Paid From" }, { 21, "Bank Account" },
            { 22, "No default entry type is set. Open the settings?" }, { 23, "errors in" }, { 24, "rows." }, { 25, "Approve" },
            { 26, "Reject" }, { 29, "Undo" }, { 32, "Choose one row to delete." }, { 33, "Delete" }, { 36, "Capture Settings" },
            { 37, "Default Entry Type" }, { 38, "Default Tax Type" }, { 39, "Choose the reimbursement account." },
            { 40, "Use the reimbursement account" }, { 41, "Set Account" },
            { 42, "Select Highlighted" }, { 43, "Deselect Highlighted" }, { 44, "Select All" }, { 45, "Deselect All" },
            { 46, "Cancel Grouping" }, { 47, "Settings" }, { 48, "Refresh" }, { 49, "Drag a column here to group by it" },
            { 50, "Documents" }, { 51, "Selection" }, { 52, "Do not post to the bank" }, { 53, "Use the sender's last account" },
            { 54, "Do not override" }, { 55, "Older Than" }, { 56, "Highlight the documents uploaded before:" },
            { 57, "Date" }, { 58, "OK" }, { 59, "Cancel" }, { 60, "Delete Selected" }, { 61, "Select Older" },
            { 62, "Show in folder" }, { 63, "Reject Document" }, { 64, "Reason:" }, { 65, "OK" }, { 66, "Cancel" },
            { 69, "Tick the documents to approve." }, { 70, "Reject" }, { 71, "Tick the document to reject." },
            { 72, "Tick one document only." }, { 74, "Approved" }, { 75, "Rejected" },
        };

        /// <summary>The data layer's texts: 37 and 38 are the first rejection reasons.</summary>
        public static readonly Dictionary<int, string> DalLiterals = new Dictionary<int, string>
        {
            { 37, "Image not readable" }, { 38, "Duplicate document" }, { 39, "Capture" }, { 40, "Done" },
        };
    }
}
