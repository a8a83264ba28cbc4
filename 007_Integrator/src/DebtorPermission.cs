/*
 * Links a DebtorID to a ComID with an integer PermissionType and an ActionIND, in one public
 * record.
 */
namespace Integrator
{
    public class DebtorPermission
    {
        public int DebtorPermissionID { get; set; }
        public int ComID { get; set; }
        public string DebtorID { get; set; }
        public int PermissionType { get; set; }
        public string ActionIND { get; set; }
    }
}
