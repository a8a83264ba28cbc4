/*
 * A store settings record whose ints default to 0 and bools to false when unset, so a fresh object
 * reports DefaultPriceList 0 and Active false.
 */
namespace Integrator
{
    class eStoreDetails
    {
        public int StoreID { get; set; }
        public string FullStoreName { get; set; }
        public int DefaultPriceList { get; set; }
        public string Serial { get; set; }
        public bool Active { get; set; }
        public bool SendStatementData { get; set; }
        public bool SendDashboardData { get; set; }
        public int AccountingUser { get; set; }
        public string NorsaToServiceKey { get; set; }
    }
}
