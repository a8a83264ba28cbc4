/*
 * Exposes only a row count for the app-statistics table, so through this interface callers see its
 * size but no rows.
 */
namespace SelmeVia.Kernal.Suverys
{
    public interface IAppStatsDataTable
    {
        int Count { get; }
    }
}
