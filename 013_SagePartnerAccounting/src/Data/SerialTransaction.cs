/*
 * Holds one serial-number movement row. It ties a serial and item to a store, a document type,
 * number and line, and a cost code, period, date, status and user, plus count, transfer and export
 * fields.
 */
namespace Sage.PartnerAccounting.Data
{
    using System;
    
    public class SerialTransaction
    {
        public string Serialnumber { get; set; }
        public string Itemcode { get; set; }
        public string Storecode { get; set; }
        public int Documenttype { get; set; }
        public string Documentnumber { get; set; }
        public int Lineno { get; set; }
        public string Costcode { get; set; }
        public int Pperiod { get; set; }
        /// <summary>
        /// Ddate is a non-nullable DateTime, so an unset value reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime Ddate { get; set; }
        public int Status { get; set; }
        public int Userid { get; set; }
        public int Inccount { get; set; }
        public int Istransfer { get; set; }
        public string Exported { get; set; }
        public string Exportref { get; set; }
        public int Exportnum { get; set; }
    }
}
