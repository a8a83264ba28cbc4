/*
 * Declares, as read-write properties, the payslip fields that COM clients set on ComCorpPS: the
 * employee and employer ids, personal and tax details, the period and payslip date, the salary
 * totals, three free fields, and the payslip itself as PDF bytes with a file name.
 */
using Newtonsoft.Json;
using SelmeVia.Kernal.ComCorp;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace SelmeVia.Kernal.ComCorp
{
    /// <summary>
    /// The interface through which COM clients reach ComCorpPS.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IComCorpPS
    {
        string EmployeeID { get; set; }
        string CompanyID { get; set; }
        int ProductID { get; set; }
        string ProgramVersion { get; set; }
        string EmployerName { get; set; }
        string Name { get; set; }
        string Surname { get; set; }
        string Initials { get; set; }
        string Occupation { get; set; }
        /// <summary>
        /// IDType is a plain int next to the separate IDNumber and PassportNumber properties; no
        /// enum constrains its value.
        /// </summary>
        int IDType { get; set; }
        string IDNumber { get; set; }
        string PassportNumber { get; set; }
        string TaxNumber { get; set; }
        string Email { get; set; }
        DateTime PayslipDate { get; set; }
        int Period { get; set; }
        byte[] PDFPayslip { get; set; }
        /// <summary>
        /// A second way to hand over the PDF bytes, alongside the PDFPayslip property: the array is
        /// passed by reference.
        /// </summary>
        void SetPDFPayslip(ref byte[] bytes);
        string PDFName { get; set; }
        int SyncPlatformID { get; set; }
        DateTime DateOfBirth { get; set; }
        DateTime DateEngaged { get; set; }
        DateTime DateTerminated { get; set; }
        double GrossSalary { get; set; }
        double NettSalary { get; set; }
        double TotalEarnings { get; set; }
        double TotalDeductions { get; set; }
        string ExtraField1 { get; set; }
        string ExtraField2 { get; set; }
        string ExtraField3 { get; set; }
        DateTime DateCreated { get; set; }
    }
}
