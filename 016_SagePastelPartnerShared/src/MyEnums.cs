/*
 * Two enums: master or detail view, and wildcard or left-to-right search.
 */
namespace Sage.Pastel.Partner.Shared
{
    public enum enmViewType
    {
        vtMaster,
        vtDetail
    }

    public enum enmSearchMethods
    {
        smWildcard,
        smLeftToRight
    }
}
