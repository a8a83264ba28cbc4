namespace SelmeVia.Models.SCExtEntity
{
    using System;

    /// <summary>
    /// The package columns of a stored payslip: its id, its XML, its status and when it last changed.
    /// </summary>
    public partial class tblComCorp
    {
        public Guid PSId { get; set; }

        public string Data { get; set; }

        public int Status { get; set; }

        public Nullable<DateTime> UpdatedAt { get; set; }
    }
}
