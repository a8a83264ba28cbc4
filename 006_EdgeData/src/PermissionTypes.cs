/*
 * Names the permission kinds with fixed integer values, zero through five.
 */
namespace Edge_Data
{
    public enum PermissionTypes
    {
        ObjectionToProcessing = 0,
        Office365 = 1,
        CustomerZone = 2,
        MobileSales = 3,
        SageOnlineTools = 4,
        SageOnlineToolsCompany = 5
    }
}
