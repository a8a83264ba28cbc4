/*
 * Declares one company row of a survey: its company ID and PAYE number, plus two comment fields.
 * Employee counts and end dates are paired under the prefixes F, M and W, and M has both a waged
 * pair and a salaried pair.
 */
using System;

namespace SelmeVia.Kernal.Suverys
{
    public interface ICompaniesRow
    {
        int SurveyID { get; set; }
        string CompanyID { get; set; }
        DateTime FWagedEndD { get; set; }
        int FWageEmps { get; set; }
        int MSalariedEmps { get; set; }
        DateTime MSalariedEndD { get; set; }
        DateTime MWagedEndD { get; set; }
        int MWageEmps { get; set; }
        string PAYENumber { get; set; }
        DateTime WWagedEndD { get; set; }
        int WWageEmps { get; set; }
        string Comment1 { get; set; }
        string Comment2 { get; set; }
    }
}
