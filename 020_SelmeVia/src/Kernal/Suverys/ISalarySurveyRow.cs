/*
 * Declares one salary survey row: company and province, occupation, notional pay and pay
 * frequency, with a short period number and its end date.
 */
using System;

namespace SelmeVia.Kernal.Suverys
{
    public interface ISalarySurveyRow
    {
        string CompanyProvince { get; set; }
        string EmpOcupation { get; set; }
        double NotionalPay { get; set; }
        string PayFrequency { get; set; }
        string CompanyID { get; set; }
        short Period { get; set; }
        DateTime PeriodEnd { get; set; }
    }
}
