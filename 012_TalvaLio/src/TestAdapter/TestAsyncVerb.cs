using System;
using System.Data;
using System.Diagnostics;
using TalvaLio.Data;
using TalvaLio.Model;

namespace TalvaLio.TestAdapter
{
    /// <summary>
    /// Provides an implementation for the test extended verb.
    /// </summary>
    public class TestAsyncVerb : DbVerbImplementation
    {
        /// <summary>
        /// The method that gets called by the framework to apply a verb.
        /// </summary>
        /// <param name="connection">Database access to the back-end data service.</param>
        /// <param name="context">Context information for the verb operation.</param>
        /// <param name="jsonObject">String of JSON to use as the original data.</param>
        protected override void OnApplyVerb(IDbConnection connection, VerbDataContext context, string jsonObject)
        {
            // The trace line marks each invocation, which helps when following a waiting result
            // that finishes later.
            Trace.WriteLine("Applying async test verb");
            // The object store comes from the context's service provider, so the pending result is
            // stored where the service can later read and complete it.
            IObjectStore asyncStore = context.ServiceProvider.GetService<IObjectStore>();

            // Show state change for monitoring and result
            new PendingVerbResult { State = Model.VerbState.Waiting }.Set(asyncStore, context);
        }
    }
}
