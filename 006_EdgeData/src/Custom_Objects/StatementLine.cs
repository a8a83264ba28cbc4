/*
 * Holds one line of a statement document, keyed by debtor, document type and number and a long
 * line number; getStatementLines returns a list of these.
 */
namespace Edge_Data.Custom_Objects
{
    public class StatementLine
    {
        public string DebtorID { get; set; }
        public string DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        /// <summary>
        /// Long, not int, so large line numbers fit without overflow.
        /// </summary>
        public long LineNumber { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public decimal ItemQty { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal ExclusiveAmount { get; set; }
        public decimal DiscountPercentage { get; set; }
        public decimal DiscountAmount { get; set; }
        public string UnitUsed { get; set; }
    }
}
