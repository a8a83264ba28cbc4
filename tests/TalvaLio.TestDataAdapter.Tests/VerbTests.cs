/*
 * Applies write verbs through the test app adapter's data-sync verb writer and checks their effect
 * on the company's customer, supplier and capture records. Apply wraps a payload in a VerbEnvelope
 * with a fresh Uuid and passes it to ApplyVerb with the fixture's dataset and services. The patch
 * test covers customer, supplier and contact patches. The posttransaction tests put a receipt file
 * under the OneDrive folder at a path built from linkType, linkId and type. ApplyVerb gives
 * Waiting once it has copied the receipt and written a capture row. After that, GetVerbState
 * follows the status of that row.
 */
using System;
using System.IO;
using System.Linq;
using BTCALL_VerX;
using Newtonsoft.Json.Linq;
using Sage.PartnerAccounting.Modules;
using TalvaLio.Model;
using Xunit;
using VerbState = TalvaLio.Model.VerbState;

namespace TalvaLio.TestDataAdapter.Tests
{
    public class VerbTests
    {
        private static VerbResult Apply(Company company, string verb, object payload)
        {
            // JObject.FromObject turns the anonymous payload into JSON, keeping the property names
            // as written, so they must match the verb's field names.
            var envelope = new VerbEnvelope { Uuid = Guid.NewGuid(), Verb = verb, PayloadJson = JObject.FromObject(payload), UserId = "user@example.com" };
            return company.DataSync.GetVerbWriter().ApplyVerb(envelope, company.Dataset, company.Services);
        }

        [Fact]
        public void PatchVerbsChangeTheCompanyAccounts()
        {
            using (var company = new Company())
            {
                Assert.Equal(VerbState.Success, Apply(company, "patchcustomer", new { id = "C001", description = "Acme Ltd" }).State);
                // What the customer patch does not name, such as the fax, is kept.
                using (var customers = new Customer(company.Path))
                    Assert.Equal("021 555 0199", customers.GetDeliveryAddress("C001", "").Fax);
                Assert.Equal(VerbState.Success, Apply(company, "patchsupplier", new { id = "S001", description = "Parts Ltd" }).State);
                // address_city lands in PhysicalAddress04, as the check below shows.
                Assert.Equal(VerbState.Success, Apply(company, "patchcontact", new { id = "C-C001", email = "sales@acme.example", address_city = "Durban" }).State);
                // A contact patch keeps what it does not name and clears what it names as null.
                Assert.Equal(VerbState.Success, Apply(company, "patchcontact", new { id = "C-C001", otherTelephone = (string)null }).State);
                Assert.Equal(VerbState.Success, Apply(company, "patchcontact", new { id = "S-S001", telephone = "021 555 0100" }).State);

                using (var customers = new Customer(company.Path))
                {
                    Assert.Equal("Acme Ltd", customers.GetCustomer("C001").Description);
                    Assert.Equal("sales@acme.example", customers.GetCustomerSummary("C001").Email);
                    Assert.Equal("Durban", customers.GetCustomerSummary("C001").PhysicalAddress04);
                    // The customer patch kept the fax, but the contact patch that named
                    // otherTelephone as null blanked it, so the contact's otherTelephone is held
                    // in the customer's Fax field.
                    Assert.True(string.IsNullOrEmpty(customers.GetCustomerSummary("C001").Fax));
                    // C002 was never patched and keeps its description.
                    Assert.Equal("Beta", customers.GetCustomer("C002").Description);
                }
                using (var suppliers = new Supplier(company.Path))
                {
                    Assert.Equal("Parts Ltd", suppliers.GetSupplier("S001").Description);
                    Assert.Equal("021 555 0100", suppliers.GetSupplierSummary("S001").Telephone);
                }
            }
        }

        /// <summary>
        /// The defaults give a net amount of 100 with one tax line of 15 on tax id 1. linkType is
        /// the first folder of the receipt path and is varied by the tests.
        /// </summary>
        private static object Transaction(string linkType, string taxAmounts = "[{\"taxId\":\"1\",\"amount\":15}]") => new
        {
            id = "T1", created = new DateTime(2026, 3, 1, 10, 0, 0), date = new DateTime(2026, 3, 1), linkType, linkId = "C001", type = "receipt",
            reference = "INV1", description = "Lunch", accountId = "3000000", projectId = "P1", netAmount = 100m,
            taxAmounts
        };

        [Fact]
        public void PostTransactionFetchesTheReceiptWritesTheCaptureRowAndItsStateIsPolled()
        {
            using (var company = new Company())
            {
                string store = Path.Combine(company.OneDrive, "customer", "C001", "receipt");
                Directory.CreateDirectory(store);
                // The file name is built from the transaction's created time and its reference,
                // and the verb looks for it under linkType, linkId and type.
                File.WriteAllText(Path.Combine(store, "2026-03-01 10-00 INV1.jpg"), "jpeg");

                var envelope = new VerbEnvelope { Uuid = Guid.NewGuid(), Verb = "posttransaction", PayloadJson = JObject.FromObject(Transaction("customer")), UserId = "user@example.com" };
                IDataSyncVerbWriter writer = company.DataSync.GetVerbWriter();
                VerbResult applied = writer.ApplyVerb(envelope, company.Dataset, company.Services);
                Assert.Equal(VerbState.Waiting, applied.State);
                // The receipt is copied into the company's images folder under the same relative
                // path.
                Assert.Equal("jpeg", File.ReadAllText(Path.Combine(company.Path, "images", "Office365", "customer", "C001", "receipt", "2026-03-01 10-00 INV1.jpg")));

                SageCaptureT capture = company.Open<SageCaptureT>();
                // A return of 0 from GET_LOWEST means a row was found, and FROMFILE then loads its
                // fields.
                Assert.Equal(0, (int)capture.GET_LOWEST());
                capture.FROMFILE();
                // The capture row carries the envelope's Uuid, stored padded, hence Trim.
                Assert.Equal(envelope.Uuid.ToString(), ((string)capture.get_Field(SageCaptureT_Fields.scapGUID)).Trim());
                Assert.Equal(100.0, (double)capture.get_Field(SageCaptureT_Fields.scapAmount));
                // The capture row waits for approval: the verb is accepted.
                Assert.Equal(VerbState.Accepted, writer.GetVerbState(envelope, company.Dataset, company.Services).State);

                // Setting the row to InError with a reason turns the polled state into Failed,
                // with that reason as its only message.
                capture.set_Field(SageCaptureT_Fields.scapStatus, (int)enmSageCaptureStatus.InError);
                capture.set_Field(SageCaptureT_Fields.scapRejectionReason, "Receipt unreadable");
                Assert.Equal(0, (int)capture.UPDATE());
                capture.CLOSE_();
                VerbResult rejected = writer.GetVerbState(envelope, company.Dataset, company.Services);
                Assert.Equal(VerbState.Failed, rejected.State);
                Assert.Equal("Receipt unreadable", rejected.Messages.Single().Message.Trim());
            }
        }

        [Fact]
        public void PostTransactionWithoutTaxIsPostedAndOneWithoutItsReceiptFailsWithNoCaptureRow()
        {
            using (var company = new Company())
            {
                // Without the receipt file the verb fails and writes no capture row, so GET_LOWEST
                // returns non-zero.
                Assert.Equal(VerbState.Failed, Apply(company, "posttransaction", Transaction("customer")).State);
                SageCaptureT capture = company.Open<SageCaptureT>();
                Assert.NotEqual(0, (int)capture.GET_LOWEST());
                capture.CLOSE_();

                string store = Path.Combine(company.OneDrive, "customer", "C001", "receipt");
                Directory.CreateDirectory(store);
                File.WriteAllText(Path.Combine(store, "2026-03-01 10-00 INV1.jpg"), "jpeg");
                // With an empty taxAmounts array the verb still reaches Waiting, and the capture
                // row's tax amount is zero.
                Assert.Equal(VerbState.Waiting, Apply(company, "posttransaction", Transaction("customer", "[]")).State);
                capture = company.Open<SageCaptureT>();
                Assert.Equal(0, (int)capture.GET_LOWEST());
                capture.FROMFILE();
                Assert.Equal(0.0, (double)capture.get_Field(SageCaptureT_Fields.scapTaxAmount));
                capture.CLOSE_();
            }
        }

        [Fact]
        public void PostTransactionOutsideTheImagesFolderIsRefused()
        {
            using (var company = new Company())
            {
                // A linkType of ../.. would put the image path outside the images folder. The verb
                // refuses it with a fixed message and writes no capture row.
                VerbResult result = Apply(company, "posttransaction", Transaction("../.."));
                Assert.Equal(VerbState.Failed, result.State);
                Assert.Equal("Invalid image location for transaction.", result.Messages.Single().Message);
                SageCaptureT capture = company.Open<SageCaptureT>();
                Assert.NotEqual(0, (int)capture.GET_LOWEST());
                capture.CLOSE_();
            }
        }
    }
}
