/*
 * Exposes only a row count for the companies table; rows are not reachable through this interface.
 */
namespace SelmeVia.Kernal.Suverys
{
    public interface ICompaniesDataTable
    {
        int Count { get; }
    }
}
