/*
 * Groups the four survey tables, each exposed read-only as a nested table type of Survey.
 */
namespace SelmeVia.Kernal.Suverys
{
    public interface ISurvey
    {
        Survey.ApplicationSurveyDataTable ApplicationSurvey { get; }
        Survey.CompaniesDataTable Companies { get; }
        Survey.SalarySurveyDataTable SalarySurvey { get; }
        Survey.AppStatsDataTable AppStats { get; }
    }
}
