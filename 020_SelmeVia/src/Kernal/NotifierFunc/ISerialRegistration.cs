
/*
 * Declares lookups of authorisation codes, either by product, serial and access code or by paired
 * where-key and where-value strings, returning one OrderedTable or an array.
 */
namespace SelmeVia.Kernal.NotifierFunc
{
    public interface ISerialRegistration
    {
        OrderedTable GetAuthCodes(int ProductID, string SerialNo, string AccessCode);
        OrderedTable GetAuthCodesByWhere(string WhereKeys, string WhereValues);
        OrderedTable[] GetAllAuthCodesByWhere(string WhereKeys, string WhereValues);
    }
}
