/*
 * Declares one application survey row: the serial number, product name and version, counts of
 * active employees and live companies, and two comment fields.
 */
using System;

namespace SelmeVia.Kernal.Suverys
{
    public interface IApplicationSurveyRow
    {
        int ActiveEmployees { get; set; }
        int LiveCompanies { get; set; }
        string SerialNumber { get; set; }
        int SurveyID { get; set; }
        string ProductName { get; set; }
        string Version { get; set; }
        string Comment1 { get; set; }
        string Comment2 { get; set; }
    }
}
