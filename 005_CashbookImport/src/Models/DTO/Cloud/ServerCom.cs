/*
 * A COM-visible wrapper over Server. Its explicit interface members read and write the base
 * BankingCloudUrl and TokenServiceUrl unchanged.
 */
using System;
using System.Runtime.InteropServices;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;

namespace CashbookImport.Models.DTO.Cloud
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("23161801-AABA-41DF-8BEA-1BBDEAE0CD6B")]
    [ComVisible(true)]
    [ProgId("CashbookImport.ServerCom")]
    public class ServerCom : Server, IServerCom
    {
        string IServerCom.BankingCloudUrl { get { return base.BankingCloudUrl; } set { base.BankingCloudUrl = value; } }

        string IServerCom.TokenServiceUrl { get { return base.TokenServiceUrl; } set { base.TokenServiceUrl = value; } }
    }
}
