/*
 * Carries the header of one stored document as settable properties with no behaviour. DocumentType
 * and DocumentNumber are values it shares, with the same types, with HistoryLinesT, and no member
 * links a header object to its line objects.
 */
namespace Sage.PartnerAccounting.Data.Documents
{
    public class HistoryHeaderT
    {
        public int DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public string CustomerCode { get; set; }
        public System.DateTime DocumentDate { get; set; }
        public string OrderNumber { get; set; }
        public string SalesmanCode { get; set; }
        public int UserId { get; set; }
        public bool Exclusive { get; set; }
        public string Message01 { get; set; }
        public string Message02 { get; set; }
        public string Message03 { get; set; }
        public string DelAddress01 { get; set; }
        public string DelAddress02 { get; set; }
        public string DelAddress03 { get; set; }
        public string DelAddress04 { get; set; }
        public string DelAddress05 { get; set; }
        public int Terms { get; set; }
        public bool ExtraCosts { get; set; }
        public string JobCode { get; set; }
        public int Period { get; set; }
        public System.DateTime ClosingDate { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Contact { get; set; }
        public int CurrencyCode { get; set; }
        /// <summary>
        /// Amounts come in base and FCurr pairs beside ExchangeRate, and no member converts between
        /// them, so whoever fills the header keeps Total, FCurrTotal, TotalTax and FCurrTotalTax
        /// consistent with the rate.
        /// </summary>
        public double ExchangeRate { get; set; }
        /// <summary>
        /// DiscountPercent is a double here, while HistoryLinesT.DiscountPercentage is an int, so a
        /// fractional header discount has no exact line-level counterpart.
        /// </summary>
        public double DiscountPercent { get; set; }
        public double Total { get; set; }
        public double FCurrTotal { get; set; }
        public double TotalTax { get; set; }
        public double FCurrTotalTax { get; set; }
        public double TotalCost { get; set; }
        public bool Deleted { get; set; }
        public string PrintStatus { get; set; }
        public bool OnHold { get; set; }
        public bool GRNMisc { get; set; }
        /// <summary>
        /// Paid is an int rather than a bool like the surrounding flags.
        /// </summary>
        public int Paid { get; set; }
        public string Freight { get; set; }
        public string Ship { get; set; }
        public bool IsTMBDoc { get; set; }
        public string Spare { get; set; }
        public bool Exported { get; set; }
        public string ExportRef { get; set; }
        public int ExportNum { get; set; }
        public string Emailed { get; set; }
    }
}
