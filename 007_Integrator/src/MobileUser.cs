namespace Integrator
{
    /// <summary>
    /// One row of eMobileUser, in its column order: a user of the store's mobile app, with its group
    /// and sales code.
    /// </summary>
    public class MobileUser
    {
        public int ID { get; set; }
        public string GUID { get; set; }
        public string Description { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public bool Active { get; set; }
        public int GroupID { get; set; }
        public string ActionIND { get; set; }
        public string SalesCode { get; set; }
    }
}
