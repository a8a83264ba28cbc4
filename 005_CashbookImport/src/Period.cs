/*
 * Extends a lookup entry with a date range, balance and posted flag, and displays itself as its
 * end date in short date format.
 */
using System;
using CashbookImport.Models.DTO.ComStructures;
namespace CashbookImport
{
    class Period : LookupRecord
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public double Balance { get; set; }
        public bool IsPosted { get; set; }
        public override string ToString()
        {
            return EndDate.ToShortDateString();
        }
    }
}
