/*
 * Holds one currency record: an integer Currcode and description, two parallel sets of thirteen
 * decimal rates, a variance account and percentage, and three format strings. Rates in the two
 * sets pair by suffix, so Ratethis03 lines up with Ratelast03.
 */
namespace Sage.PartnerAccounting.Data
{
    public class CurrencyFile
    {
        public int Currcode { get; set; }
        public string Currdesc { get; set; }
        /// <summary>
        /// Ratethis01 to Ratethis13 use zero-padded two-digit suffixes; any rate left unset reads
        /// as zero on a new instance.
        /// </summary>
        public decimal Ratethis01 { get; set; }
        public decimal Ratethis02 { get; set; }
        public decimal Ratethis03 { get; set; }
        public decimal Ratethis04 { get; set; }
        public decimal Ratethis05 { get; set; }
        public decimal Ratethis06 { get; set; }
        public decimal Ratethis07 { get; set; }
        public decimal Ratethis08 { get; set; }
        public decimal Ratethis09 { get; set; }
        public decimal Ratethis10 { get; set; }
        public decimal Ratethis11 { get; set; }
        public decimal Ratethis12 { get; set; }
        public decimal Ratethis13 { get; set; }
        /// <summary>
        /// Ratelast01 to Ratelast13 mirror the Ratethis set one for one.
        /// </summary>
        public decimal Ratelast01 { get; set; }
        public decimal Ratelast02 { get; set; }
        public decimal Ratelast03 { get; set; }
        public decimal Ratelast04 { get; set; }
        public decimal Ratelast05 { get; set; }
        public decimal Ratelast06 { get; set; }
        public decimal Ratelast07 { get; set; }
        public decimal Ratelast08 { get; set; }
        public decimal Ratelast09 { get; set; }
        public decimal Ratelast10 { get; set; }
        public decimal Ratelast11 { get; set; }
        public decimal Ratelast12 { get; set; }
        public decimal Ratelast13 { get; set; }
        /// <summary>
        /// Variancepercentage is a decimal, while Varianceaccount is a string.
        /// </summary>
        public string Varianceaccount { get; set; }
        public decimal Variancepercentage { get; set; }
        public string Fieldformat { get; set; }
        public string Eucode { get; set; }
        public string Entrymethod { get; set; }
    }
}
