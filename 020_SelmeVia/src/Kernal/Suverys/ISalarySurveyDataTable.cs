/*
 * Exposes only a row count for the salary survey table; rows are not reachable through this
 * interface.
 */
namespace SelmeVia.Kernal.Suverys
{
    public interface ISalarySurveyDataTable
    {
        int Count { get; }
    }
}
