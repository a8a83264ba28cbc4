/*
 * Declares payslip records: add-or-update, list all, delete by a key passed as object, and send
 * under a service key.
 */
using SelmeVia.Kernal.DataLayer.XID;


namespace SelmeVia.Kernal.XID
{
    public interface IPayslips
    {
        void AddUpdatePayslip(Payslip pays);

        Payslip[] GetAllPayslips();

        void SendPayslips(string ServiceKey);
        void DeletePayslip(object pkPayslipID);

    }
}
