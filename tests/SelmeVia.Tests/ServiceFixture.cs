using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The local jobs' tests and these share the process's local data folder: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelmeVia.Tests
{
    /// <summary>
    /// Starts the stand-in services (bin/SelmeViaServices) on a free port with the seed below and
    /// points 020's service addresses at it.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public const string Key = "KEY-1";
        readonly Process process;
        readonly string seed = Path.GetTempFileName();

        public ServiceFixture()
        {
            File.WriteAllText(seed, Seed);
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "SelmeViaServices", "SelmeViaServices.exe"));
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " --seed \"" + seed + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string root = process.StandardOutput.ReadLine();
            Assert.Equal("http://127.0.0.1:" + port + "/", root);
            Globals.ServerUrl = root;
            Globals.ServerUrlABSPath = root + "Services/";
            Globals.ServerRestUrl = root + "api/";
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            File.Delete(seed);
        }

        const string Seed = @"{
  'serviceKeys': ['KEY-1'],
  'accounts': [
    { 'branchCode': '250655', 'accountNo': '62001234567', 'holder': 'John Smith', 'idNumber': '8001015009087', 'active': 'Y', 'periodActive': '36' },
    { 'branchCode': '250655', 'accountNo': '62007654321', 'holder': 'Anne Brown', 'idNumber': '6703221234084', 'active': 'N' } ],
  'people': [
    { 'idNumber': '8001015009087', 'name': 'John', 'surname': 'Smith', 'creditReport': 'Score 712\nNo judgements' },
    { 'idNumber': '7506150123080', 'name': 'Mary', 'surname': 'Jones', 'deceasedDate': '2020-05-01' } ],
  'banks': [
    { 'id': '1001', 'name': 'First Test Bank', 'country': 'ZA', 'loginFields': ['Username', 'Password'], 'login': { 'Username': 'owner', 'Password': 'secret' },
      'accounts': [
        { 'accountNumber': '1234', 'caption': 'Cheque', 'balance': 1520.75, 'transactions': [ { 'date': '2026-11-02', 'description': 'Deposit', 'amount': 2000 }, { 'date': '2026-11-05', 'description': 'Rent', 'amount': -1200 } ] },
        { 'accountNumber': '5678', 'caption': 'Savings', 'balance': 9000, 'transactions': [ { 'date': '2026-11-30', 'description': 'Interest', 'amount': 35.5 } ] } ] },
    { 'id': '1002', 'name': 'Second Test Bank', 'country': 'NA', 'loginFields': ['PIN'], 'login': { 'PIN': '2' }, 'accounts': [] } ],
  'upgradePaths': { 'Partner': ['17.1', '18.0'] },
  'commands': { 'RefreshSettings': '1' },
  'categories': [ { 'CategoryID': 'T-CAT', 'CategoryName': 'Tax deadlines', 'Static': true } ],
  'reminders': [
    { 'ReminderID': 'T-LIVE-1', 'ProductID': 15, 'CategoryID': 'T-CAT', 'Subject': 'Submit EMP201', 'DueDate': '2026-12-07 09:00:00', 'Status': 1, 'Priority': 3, 'Occurrence': 3, 'SyncDateCreated': '2026-11-20T10:00:00' },
    { 'ReminderID': 'T-LIVE-2', 'ProductID': 99, 'CategoryID': 'T-CAT', 'Subject': 'Other product', 'DueDate': '2027-01-01 09:00:00', 'Status': 1, 'Priority': 1, 'Occurrence': 0, 'SyncDateCreated': '2026-11-25T10:00:00' } ]
}";
    }

    [CollectionDefinition("SelmeViaServices")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
