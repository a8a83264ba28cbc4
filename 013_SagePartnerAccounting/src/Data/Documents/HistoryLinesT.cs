/*
 * Carries one line of a stored document as settable properties with no behaviour. DocumentType and
 * DocumentNumber use the same types as in HistoryHeaderT, and the Link fields are plain ints and
 * strings that nothing here resolves to another object.
 */
namespace Sage.PartnerAccounting.Data.Documents
{
    public class HistoryLinesT
    {
        public int UserId { get; set; }
        public int DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public string ItemCode { get; set; }
        public string CustomerCode { get; set; }
        public string SalesmanCode { get; set; }
        public int SearchType { get; set; }
        public int Period { get; set; }
        /// <summary>
        /// Date is a System.DateTime, while the member named DateTime is a string; the two are set
        /// independently and nothing keeps them in step.
        /// </summary>
        public System.DateTime Date { get; set; }
        public string Unit { get; set; }
        public int TaxType { get; set; }
        public int DiscountType { get; set; }
        /// <summary>
        /// DiscountPercentage is an int, so a fractional percent cannot be stored here.
        /// </summary>
        public int DiscountPercentage { get; set; }
        public string Description { get; set; }
        public double CostPrice { get; set; }
        public double Quantity { get; set; }
        /// <summary>
        /// Each price or amount has an FCurr twin, and no member converts between them or
        /// multiplies by Quantity, so line totals and foreign values come from whoever fills the
        /// line.
        /// </summary>
        public double UnitPrice { get; set; }
        public double InclusivePrice { get; set; }
        public double FCurrUnitPrice { get; set; }
        public double FCurrInclPrice { get; set; }
        public double TaxAmt { get; set; }
        public double FCurrTaxAmount { get; set; }
        public double DiscountAmount { get; set; }
        public double FCurrDiscountAmount { get; set; }
        public string CostCode { get; set; }
        public string DateTime { get; set; }
        public int WhichUserDef { get; set; }
        public bool Physical { get; set; }
        public bool Fixed { get; set; }
        public bool ShowQty { get; set; }
        public int LinkNum { get; set; }
        public int LinkedNum { get; set; }
        public double GRNQty { get; set; }
        public int LinkId { get; set; }
        public string MultiStore { get; set; }
        public bool IsTMBLine { get; set; }
        public int LinkDocumentType { get; set; }
        public string LinkDocumentNumber { get; set; }
        public bool Exported { get; set; }
        public string ExportRef { get; set; }
        public int ExportNum { get; set; }
        public double Qtyleft { get; set; }
        public string CaseLotCode { get; set; }
        public double CaseLotQty { get; set; }
        public double CaseLotRatio { get; set; }
        public int CostSyncLink { get; set; }
    }
}
