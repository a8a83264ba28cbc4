/*
 * Holds one line of report output: a Linenumber, description text and an Nnote string.
 */
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class ReportExport
	{
		public int Linenumber { get; set; }
		public string Description { get; set; }
		public string Nnote { get; set; }
		/// <summary>
		/// Thirteen decimal columns, Rcol01 to Rcol13, each defaulting to 0, so an unfilled column
		/// reads as zero.
		/// </summary>
		public decimal Rcol01 { get; set; }
		public decimal Rcol02 { get; set; }
		public decimal Rcol03 { get; set; }
		public decimal Rcol04 { get; set; }
		public decimal Rcol05 { get; set; }
		public decimal Rcol06 { get; set; }
		public decimal Rcol07 { get; set; }
		public decimal Rcol08 { get; set; }
		public decimal Rcol09 { get; set; }
		public decimal Rcol10 { get; set; }
		public decimal Rcol11 { get; set; }
		public decimal Rcol12 { get; set; }
		public decimal Rcol13 { get; set; }
    }
}
