/*
 * Writes verbs to the test database and reports progress for transaction-post verbs. The verb type
 * list is empty until Initialise loads three patch types and one transaction-post type, clearing
 * first so reloads do not duplicate. GetState reads the stored state for a verb from the dataset's
 * file and maps it onto the model's verb states.
 */
using System.Collections.Generic;
using TalvaLio.Data;
using TalvaLio.Model;
using TalvaLio.SQLite;
using Sage.PartnerAccounting.Modules;
using VerbState = TalvaLio.Model.VerbState;
using CaptureVerbState = Sage.PartnerAccounting.Modules.VerbState;

namespace TalvaLio.TestAdapter
{
    public class TestDataSyncVerbWriter : DbVerbWriter<TestDataSyncAppService>, IDataSyncVerbResultSource
    {
        private List<IVerbType> _verbTypes;

        public TestDataSyncVerbWriter(TestDataSyncAppService appService)
            : base(appService)
        {
            _verbTypes = new List<IVerbType>();
        }

        public void Initialise()
        {
            LoadVerbTypes();
        }

        private void LoadVerbTypes()
        {
            _verbTypes.Clear();

            _verbTypes.Add(new TestDataAdapter.Sage50ZAVerbs.Patch_Contact_Query(AppService));
            _verbTypes.Add(new TestDataAdapter.Sage50ZAVerbs.Patch_Customer_Query(AppService));
            _verbTypes.Add(new TestDataAdapter.Sage50ZAVerbs.Patch_Supplier_Query(AppService));

            _verbTypes.Add(new TestDataAdapter.Sage50ZAVerbs.Post_Transaction_Query(AppService));
        }

        protected override IEnumerable<IVerbType> OnGetVerbTypes()
        {
            return _verbTypes;
        }

        public VerbState GetState(VerbDataContext context)
        {
            // Verbs of any other type report Unknown without touching the database.
            if (context.VerbType.Name != "posttransaction")
            {
                return VerbState.Unknown;
            }
            
            // The dataset must be an SQLiteDataset; any other type makes this cast throw.
            string path = ((SQLiteDataset)context.Dataset).Path;
            SageCaptureDAL dal = new SageCaptureDAL(path, string.Empty);
            string notes;
            // The verb is looked up by the text of its id; notes receives any message stored with
            // its state.
            CaptureVerbState state = dal.GetVerbState(context.VerbId.ToString(), out notes);

            switch (state)
            {
                case CaptureVerbState.Failed:
                    // A failed verb surfaces its notes as a non-retryable error instead of
                    // returning a state.
                    throw new VerbExecutionException(new NotificationMessage(notes, ""), isRetryable: false, innerException: null);
                case CaptureVerbState.Accepted:
                    return VerbState.Accepted;
                case CaptureVerbState.Completed:
                    return VerbState.Completed;
                default:
                    // Any other state with non-blank notes is also raised as a non-retryable
                    // failure; null or blank notes give Unknown.
                    if( notes != null && notes.Trim().Length > 0)
                    {
                        throw new VerbExecutionException(new NotificationMessage(notes, ""), isRetryable: false, innerException: null);
                    }
                    else
                    {
                        return VerbState.Unknown;
                    }
            }
        }
    }
}
