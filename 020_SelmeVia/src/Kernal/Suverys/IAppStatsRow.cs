/*
 * Declares one app-statistics row. SValue, IValue, FValue and DValue hold a string, int, double or
 * DateTime value for StatKey within a survey, company and serial.
 */
using System;

namespace SelmeVia.Kernal.Suverys
{
    public interface IAppStatsRow
    {
        int SurveyID { get; set; }
        string CompanyID { get; set; }
        string StatKey { get; set; }
        string SerialNumber { get; set; }
        string SValue { get; set; }
        int IValue { get; set; }
        double FValue { get; set; }
        DateTime DValue { get; set; }
    }
}
