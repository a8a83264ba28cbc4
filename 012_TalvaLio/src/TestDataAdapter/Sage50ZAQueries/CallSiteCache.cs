/*
 * Reads and writes members by name on objects whose type is known only at run time, through the C#
 * runtime binder. GetValue and SetValue each keep their own Hashtable of call sites keyed by
 * member name. A site is built once per name and then reused for every target, and the site adapts
 * to each runtime type it meets. Sites are created outside the lock and stored under it after a
 * second lookup. Racing threads may each build a site, but all of them use the first one stored.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal static class CallSiteCache
    {
        /// <summary>
        /// Maps a member name to its getter site. Entries are only ever added, never removed.
        /// </summary>
        private static readonly Hashtable getters = new Hashtable();

        internal static object GetValue(string name, object target)
        {
            CallSite<Func<CallSite, object, object>> callSite =
                getters[name] as CallSite<Func<CallSite, object, object>>;
            if (callSite == null)
            {
                // The member is resolved against the target's runtime type, with access checked as
                // if from CallSiteCache. A name that does not resolve fails when the site is
                // invoked, not here.
                var csb = Binder.GetMember(CSharpBinderFlags.None, name, typeof(CallSiteCache),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) });
                CallSite<Func<CallSite, object, object>> newCallSite = CallSite<Func<CallSite, object, object>>.Create(csb);

                lock (getters)
                {
                    // The second lookup under the lock keeps the first stored site, so a name
                    // never ends up with two live sites.
                    callSite = getters[name] as CallSite<Func<CallSite, object, object>>;
                    if (callSite == null)
                    {
                        getters[name] = callSite = newCallSite;
                    }
                }
            }

            return callSite.Target(callSite, target);
        }

        private static readonly Hashtable setters = new Hashtable();

        internal static void SetValue(string name, object target, object value)
        {
            CallSite<Func<CallSite, object, object, object>> callSite =
                setters[name] as CallSite<Func<CallSite, object, object, object>>;
            if (callSite == null)
            {
                // The value argument and the target are both bound by their runtime types.
                CallSiteBinder csb = Binder.SetMember(CSharpBinderFlags.None, name, typeof(CallSiteCache),
                    new[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                    });
                CallSite<Func<CallSite, object, object, object>> newCallSite = CallSite<Func<CallSite, object, object, object>>.Create(csb);

                lock (setters)
                {
                    callSite = setters[name] as CallSite<Func<CallSite, object, object, object>>;
                    if (callSite == null)
                    {
                        setters[name] = callSite = newCallSite;
                    }
                }
            }

            // The value the set site returns is discarded, so SetValue gives the caller nothing
            // back.
            callSite.Target(callSite, target, value);
        }
    }
}
