/*
 * WCF client contract with one operation. ConfigurationName selects the endpoint in configuration,
 * and Action and ReplyAction give the SOAP actions of the request and of the expected reply.
 */
namespace PayNowServiceContracts
{
    using System;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    [ServiceContract(ConfigurationName="NorsaToNow.IPayNow"), GeneratedCode("System.ServiceModel", "4.0.0.0")]
    internal interface IPayNowContract
    {
        [OperationContract(Action="http://tempuri.org/IPayNow/CreateInvoice", ReplyAction="http://tempuri.org/IPayNow/CreateInvoiceResponse")]
        string CreateInvoice(string M1, string M2, decimal Amount, string P2, string P3, string M9, string M4, string M5, string M6, string M10);
    }
}
