using System;
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	/// <summary>
	/// A note. Entrydate and Actiondate are non-nullable, so an unset date reads as
	/// DateTime.MinValue.
	/// </summary>
	public class Notes
	{
		public int Notetype { get; set; }
		public string Code { get; set; }
		public int Status { get; set; }
		public string Subject { get; set; }
		public DateTime Entrydate { get; set; }
		public DateTime Actiondate { get; set; }
		public int Link { get; set; }
		public int Noteid { get; set; }
		public string NoteDetail { get; set; }
    }
}
