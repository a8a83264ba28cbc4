/*
 * Stores a verb's outcome and messages in an object store. The store domain is the dataset
 * identifier, and the key is built from the type name and the verb id. Get, Set and Delete all
 * derive the same domain and key, so they address a single slot per verb.
 */
using System.Collections.Generic;

namespace TalvaLio.TestAdapter
{
    using TalvaLio.Model;

    public class PendingVerbResult
    {
        public VerbState State { get; set; }
        /// <summary>
        /// Starts as an empty list so callers can add messages without a null check.
        /// </summary>
        public List<NotificationMessage> Messages { get; set; } = new List<NotificationMessage>();

        public static PendingVerbResult Get(IObjectStore store, VerbDataContext context)
        {
            PendingVerbResult result;
            if (store.TryGetValue<PendingVerbResult>(GetDomain(context), GetKey(context), out result)) return result;
            return null;
        }
        public void Set(IObjectStore store, VerbDataContext context)
        {
            store.SetValue<PendingVerbResult>(GetDomain(context), GetKey(context), this);
        }
        public static string GetDomain(VerbDataContext context)
        {
            return context.Dataset.Identifier;
        }
        public static string GetKey(VerbDataContext context)
        {
            // For a verb id of 42 this gives "TalvaLio.TestAdapter.PendingVerbResult#42".
            return string.Format("{0}#{1}", typeof(PendingVerbResult).ToString(), context.VerbId);
        }
        public static void Delete(IObjectStore store, VerbDataContext context)
        {
            store.SetValue<PendingVerbResult>(GetDomain(context), GetKey(context), null);
        }
    }
}
