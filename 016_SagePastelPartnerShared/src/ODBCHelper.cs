/*
 * Declares a public class with no members, so it holds no state and performs no work.
 */
using System.Data.Odbc;

namespace Sage.Pastel.Partner.Shared
{
    public class ODBCHelper
    {
    }
}
