using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using AccountingReportingLib.Kernal.DataLayer;
using AccountingReportingLib.Models;
using DevExpress.XtraPdfViewer;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Barcode;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using Syncfusion.Pdf.Tables;

namespace AccountingReportingLib.Kernal
{
    /// <summary>
    /// The fixed Guid is this class's COM identity. Registered COM clients find it by this value,
    /// so changing it breaks them.
    /// </summary>
    [Guid("23738A1A-B8E4-4F21-A0A6-E13600CB65A7")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AccountingInvoice : IAccountingInvoice
    {

        #region "Private Attributes"
        private readonly string _appName;

        private readonly int _dlId;

        private int _leftPdfMargin,
                    _rightPdfMargin,
                    _bottomPdfMargin,
                    _templateHeight;


        private PdfUnitConvertor convertor = new PdfUnitConvertor();
        private DevxBarcodeGen devexbarcodeGen;

        public int leftPdfMargin
        {
            get { return _leftPdfMargin; }
            set { _leftPdfMargin = value; }
        }
        public int rightPdfMargin
        {
            get { return _rightPdfMargin; }
            set { _rightPdfMargin = value; }
        }
        public int bottomPdfMargin
        {
            get { return _bottomPdfMargin; }
            set { _bottomPdfMargin = value; }
        }
        public int templateHeight
        {
            get { return _templateHeight; }
            set { _templateHeight = value; }
        }

        #endregion "Private Attributes"

        #region Public Methods

        /// <summary>
        /// COM activation needs a public parameterless constructor, so keep this even though it
        /// does nothing.
        /// </summary>
        public AccountingInvoice()
        {
            }


        private MemoryStream CreateInvoice(Invoice invoice, string pdfPath, string outputPath, StampType stampType)
        {
            return null;
        }

        private SizeF GetStringHeight(string s, float maxWidth, PdfFont font, PdfStringFormat stringFormat)
        {
            return new SizeF();
        }

        public void LoadAndPassProtectPdfDoc(string path, string pdfPassword, bool AllowPDFCopyContent, bool AllowPDFEditContent, bool AllowPDFPrint)
        {
        }


        public void LoadAndStampDoc(Invoice inv, string PdfPath, string PdfSavePath, StampType stampType)
        {
        }


        public void LoadStampAndPrintDoc(Invoice inv, string PdfPath, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog, StampType stampType)
        {

        }


        public void LoadAndPrintDoc(string PdfPath, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog)
        {
        }

        public InvoiceBatch ProcessInvoiceBatch(InvoiceBatch batch, int BatchWaitSec)
        {
            return null;
        }

        public Invoice ProcessInvoice(Invoice inv, string ServiceKey, string VendorID, int InvWaitSec)
        {
            return null;
        }


        #endregion Public Methods

        #region Internal Methods



        private void CreateContext(ref Invoice invoice, NewDataSet invoiceDataSet)
        {
        }


        #endregion Internal Methods

        /// <summary>
        /// The members have explicit values 1 and 2 because callers may pass them as plain
        /// integers, so renumbering changes what those callers select. No member has the value 0,
        /// so default(StampType) is not a named value.
        /// </summary>
        public enum StampType
        {
            FirstPage = 1,
            LastPage = 2
        }
    }
}
