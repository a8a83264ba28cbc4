/*
 * Pairs a Storecode with an int Recordid and an int Access value.
 */
namespace Sage.PartnerAccounting.Data
{
    public class UserStore
    {        
        public string Storecode { get; set; }
        public int Recordid{ get; set; }
        public int Access { get; set; }
    }
}
