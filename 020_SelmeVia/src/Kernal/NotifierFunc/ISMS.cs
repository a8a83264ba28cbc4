
/*
 * Declares SMS handling: rows are added as OrderedTable records, then sent, deleted or checked for
 * status per serial number.
 */
namespace SelmeVia.Kernal.NotifierFunc
{
    public interface ISMS
    {
        void AddSMS(OrderedTable tblData);
        void SendAllSMSs(string SerialNo);
        void DeleteAllSMSs(string SerialNo);
        OrderedTable[] GetStatus(string SerialNo);
    }
}
