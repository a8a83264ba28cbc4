/*
 * Carries one employee's payslip record to and from COM callers as plain settable properties. The
 * PDF bytes are the one special case: COM reads them through the getter as a SAFEARRAY but writes
 * them only through SetPDFPayslip, since the setter is hidden from COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using SelmeVia.Kernal.ComCorp;

using Newtonsoft.Json;

namespace SelmeVia.Kernal.ComCorp
{
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [SerializableAttribute]
    public partial class ComCorpPS : IComCorpPS
    {
        /// <summary>
        /// Internal, so nothing outside this assembly, COM clients included, can see it.
        /// </summary>
        internal SelmeVia.Models.SCExtEntity.tblComCorp CarbonTable;

        public ComCorpPS()
        {
        }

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
        /// Unset DateTime properties hold DateTime.MinValue, not null.
        /// </summary>
        public DateTime PayslipDate { get; set; }
        public int Period { get; set; }
        public byte[] PDFPayslip
        {
            // Returned to COM as a SAFEARRAY; VT_EMPTY leaves the element type to the marshaler,
            // which takes it from byte[].
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_EMPTY)]
            get;
            // Hidden from COM, so COM clients must assign the PDF through SetPDFPayslip.
            [ComVisible(false)]
            set;
        }

        /// <summary>
        /// Stores the array it is given; nothing here copies it.
        /// </summary>
        public void SetPDFPayslip(ref byte[] bytes)
        {
            PDFPayslip = bytes;
        }

        public string PDFName { get; set; }
        public int SyncPlatformID { get; set; }
        public DateTime DateOfBirth { get; set; }
        public DateTime DateEngaged { get; set; }
        public DateTime DateTerminated { get; set; }
        public double GrossSalary { get; set; }
        public double NettSalary { get; set; }
        public double TotalEarnings { get; set; }
        public double TotalDeductions { get; set; }
        public string ExtraField1 { get; set; }
        public string ExtraField2 { get; set; }
        public string ExtraField3 { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
