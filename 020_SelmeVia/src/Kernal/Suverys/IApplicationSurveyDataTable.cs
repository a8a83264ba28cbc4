/*
 * Exposes only a row count for the application survey table; rows are not reachable through this
 * interface.
 */
namespace SelmeVia.Kernal.Suverys
{
    public interface IApplicationSurveyDataTable
    {
        int Count { get; }
    }
}
