using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TalvaLio.Data;
using TalvaLio.Model;
using Xunit;

namespace TalvaLio.Tests
{
    public class VerbTests
    {
        private class TestVerb : VerbType
        {
            public Action<VerbDataContext, string> Apply;
            public VerbExecutionMode Mode = VerbExecutionMode.Default;
            protected override string OnGetName() => "patchitem";
            protected override string OnGetDescription() => "patchitem";
            protected override string OnGetVerb() => "patchitem";
            protected override bool OnGetHidden() => false;
            protected override VerbExecutionMode OnGetExecutionMode() => Mode;
            protected override VerbTypeCapabilities OnGetCapabilities() => VerbTypeCapabilities.None;
            protected override ObjectSchema OnGetSchema() => new ObjectSchema { Name = "patchitem" };
            protected override void OnApplyVerb(VerbDataContext context, string jsonObject) => Apply(context, jsonObject);
        }

        private class Writer : IDataSyncVerbWriter, IDataSyncVerbResultSource
        {
            public TestVerb Verb = new TestVerb();
            public Func<VerbDataContext, VerbState> State;
            public IEnumerable<IVerbType> GetVerbTypes() => new[] { Verb };
            public VerbState GetState(VerbDataContext context) => State(context);
        }

        private static VerbEnvelope Envelope(string verb) => new VerbEnvelope { Uuid = Guid.NewGuid(), Verb = verb, PayloadJson = JObject.Parse("{\"id\":\"7\"}"), Location = "loc" };

        [Fact]
        public void AppliedVerbSucceedsWithPayloadAndCreatedId()
        {
            var writer = new Writer();
            string seen = null;
            writer.Verb.Apply = (context, json) => { seen = json; context.LastCreatedId = "new-1"; };
            VerbResult result = writer.ApplyVerb(Envelope("PatchItem"), null, null);
            Assert.Equal(VerbState.Success, result.State);
            Assert.Equal("{\"id\":\"7\"}", seen);
            Assert.Equal("new-1", result.ToVerbResponse().CreatedObjectId);
            Assert.Equal("loc", result.Location);
        }

        [Fact]
        public void VerbErrorsBecomeFailedResults()
        {
            var writer = new Writer();
            writer.Verb.Apply = (c, j) => throw new VerbExecutionException(new List<NotificationMessage> { new NotificationMessage("bad name", ""), new NotificationMessage("bad code", "") }, true);
            VerbResult failed = writer.ApplyVerb(Envelope("patchitem"), null, null);
            Assert.Equal(VerbState.Failed, failed.State);
            Assert.True(failed.IsRetryable);
            Assert.Equal(new[] { "bad name", "bad code" }, failed.ToVerbResponse().Messages.ConvertAll(m => m.Message));

            writer.Verb.Apply = (c, j) => throw new InvalidOperationException("broken");
            VerbResult crashed = writer.ApplyVerb(Envelope("patchitem"), null, null);
            Assert.Equal(VerbState.Failed, crashed.State);
            Assert.False(crashed.IsRetryable);
            Assert.Equal("broken", crashed.Messages[0].Message);

            VerbResult unknown = writer.ApplyVerb(Envelope("deleteitem"), null, null);
            Assert.Equal(VerbState.Failed, unknown.State);
            Assert.Contains("deleteitem", unknown.Messages[0].Message);
        }

        [Fact]
        public void AsynchronousVerbWaitsAndItsStateIsPolled()
        {
            var writer = new Writer();
            writer.Verb.Mode = VerbExecutionMode.Asynchronous;
            writer.Verb.Apply = (c, j) => { };
            VerbEnvelope envelope = Envelope("patchitem");
            Assert.Equal(VerbState.Waiting, writer.ApplyVerb(envelope, null, null).State);

            writer.State = context => context.VerbId == envelope.Uuid ? VerbState.Completed : VerbState.Unknown;
            Assert.Equal(VerbState.Completed, writer.GetVerbState(envelope, null, null).State);
            writer.State = context => throw new VerbExecutionException(new NotificationMessage("rejected", ""), isRetryable: false, innerException: null);
            VerbResult rejected = writer.GetVerbState(envelope, null, null);
            Assert.Equal(VerbState.Failed, rejected.State);
            Assert.Equal("rejected", rejected.Messages[0].Message);
        }

        [Fact]
        public void UnflattenNestsDottedKeysAndParsesListedJsonText()
        {
            string json = JsonCommon.UnflattenJson("{\"id\":\"1\",\"address.city\":\"Cape Town\",\"address.code\":\"8001\",\"taxAmounts\":\"[{\\\"taxId\\\":\\\"1\\\"}]\",\"note\":\"[x]\"}", new[] { "taxAmounts" });
            JObject result = JObject.Parse(json);
            Assert.Equal("Cape Town", (string)result["address"]["city"]);
            Assert.Equal("8001", (string)result["address"]["code"]);
            Assert.Equal("1", (string)result["taxAmounts"][0]["taxId"]);
            Assert.Equal("[x]", (string)result["note"]);
        }
    }
}
