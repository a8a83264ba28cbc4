namespace NifServiceContracts
{
    using System.ServiceModel;

    /// <summary>
    /// Client of the NIF service; its endpoint is the one of contract "NorsaToNIF.INIWS_NIF" in the
    /// application configuration.
    /// </summary>
    internal class NorsaToNifContractClient : ClientBase<INorsaToNifContract>
    {
        public string BatchFileUpload(string ServiceKey, string File)
        {
            return Channel.BatchFileUpload(ServiceKey, File);
        }

        public string RequestPayNowInvoice(string serviceKey, string fileToken)
        {
            return Channel.RequestPayNowInvoice(serviceKey, fileToken);
        }
    }
}
