/*
 * Entity class for rows of dbo.tblComCorp, each holding one employee's payslip: identity and
 * contact fields, the payslip date and period, salary totals, the PDF itself, and sent and
 * creation timestamps. The constructor fills in the key and the creation date, so a new instance
 * is ready to add to Context.tblComCorps.
 */
namespace SelmeVia.Models.SCExtEntity
{
    using System;


    using System.Runtime.CompilerServices;
    using System.Data.SqlClient;
    using System.Data.Common;

    using System.Data.SqlTypes;


    [Serializable]
    public partial class tblComCorp
    {

        public tblComCorp()
        {
            this.ID = Guid.NewGuid();
            // DateTime.Now is local time, not UTC. When Entity Framework loads an existing row, it
            // overwrites both constructor values with the stored ones.
            this.DateCreated = DateTime.Now;
        }




        /// <summary>
        /// The key (tblComcorpMap): a Guid that the constructor sets, not a database counter.
        /// </summary>
        public System.Guid ID { get; set; }

        public string EmployeeID { get; set; }

        public string CompanyID { get; set; }

        public int ProductID { get; set; }

        public string ProgramVersion { get; set; }

        public string EmployerName { get; set; }

        public string Name { get; set; }

        public string Surname { get; set; }

        public string Initials { get; set; }

        public string Occupation { get; set; }

        public int IDType { get; set; }

        public string IDNumber { get; set; }

        public string PassportNumber { get; set; }

        public string TaxNumber { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// This property is non-nullable, so an instance whose PayslipDate is never assigned
        /// carries DateTime.MinValue.
        /// </summary>
        public System.DateTime PayslipDate { get; set; }

        public Nullable<int> Period { get; set; }

        /// <summary>
        /// Holds the whole PDF in memory, so every query that returns full entities loads these
        /// bytes.
        /// </summary>
        public byte[] PDFPayslip { get; set; }

        public string PDFName { get; set; }

        public int SyncPlatformID { get; set; }

        public Nullable<System.DateTime> DateOfBirth { get; set; }

        public Nullable<System.DateTime> DateEngaged { get; set; }

        public Nullable<System.DateTime> DateTerminated { get; set; }

        public Nullable<double> GrossSalary { get; set; }

        public Nullable<double> NettSalary { get; set; }

        public Nullable<double> TotalEarnings { get; set; }

        public Nullable<double> TotalDeductions { get; set; }

        public string ExtraField1 { get; set; }

        public string ExtraField2 { get; set; }

        public string ExtraField3 { get; set; }

        public Nullable<System.DateTime> DateSent { get; set; }

        public System.DateTime DateCreated { get; set; }
    }
}
