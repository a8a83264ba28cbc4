namespace PayNowServiceContracts
{
    using System.ServiceModel;

    /// <summary>
    /// Client of the pay-now service; its endpoint is the one of contract "NorsaToNow.IPayNow" in
    /// the application configuration.
    /// </summary>
    internal class PayNowContractClient : ClientBase<IPayNowContract>
    {
        public string CreateInvoice(string M1, string M2, decimal Amount, string P2, string P3, string M9, string M4, string M5, string M6, string M10)
        {
            return Channel.CreateInvoice(M1, M2, Amount, P2, P3, M9, M4, M5, M6, M10);
        }
    }
}
