using Microsoft.Win32;

namespace SelmeVia.Kernal.AutoRun
{
    /// <summary>
    /// The notifier's entry in the registry's Run key: the machine's (AllUsers) or the user's
    /// (CurrentUser).
    /// </summary>
    internal class AutoRunHelper
    {
        private static readonly string autoRunEntry = "SelmeViaNotifier";
        const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        static RegistryKey Root(SelmeVia.Kernal.NotifierFunc.Notifier.AutoRunFor target)
        {
            // AllUsers maps to the machine's hive and every other value to the user's; writing the
            // machine's Run key usually needs elevated rights.
            return target == SelmeVia.Kernal.NotifierFunc.Notifier.AutoRunFor.AllUsers ? Registry.LocalMachine : Registry.CurrentUser;
        }

        /// <summary>
        /// Whether this user may write the target's Run key.
        /// </summary>
        internal static bool IsAutoRunAllowed(SelmeVia.Kernal.NotifierFunc.Notifier.AutoRunFor target)
        {
            try
            {
                // CreateSubKey opens the key writable and creates it when missing, so a non-null
                // key means a write would succeed; a denied write throws, which is reported as
                // false.
                using (RegistryKey key = Root(target).CreateSubKey(RunKey)) return key != null;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        internal static void Initialize()
        {
                
        }

        /// <summary>
        /// Writes the program's path as the entry; a null path removes the entry.
        /// </summary>
        internal static void SetAutoRun(string path, SelmeVia.Kernal.NotifierFunc.Notifier.AutoRunFor target)
        {
            using (RegistryKey key = Root(target).CreateSubKey(RunKey))
            {
                // Passing false makes removing an absent entry a no-op rather than an error. The
                // path is quoted so a path with spaces stays one command.
                if (path == null) key.DeleteValue(autoRunEntry, false);
                else key.SetValue(autoRunEntry, "\"" + path + "\"");
            }
        }

        /// <summary>
        /// The entry's command; null when there is none.
        /// </summary>
        internal static string GetAutoRun(SelmeVia.Kernal.NotifierFunc.Notifier.AutoRunFor target)
        {
            // The value read back still carries the quotes SetAutoRun wrapped around the path.
            using (RegistryKey key = Root(target).OpenSubKey(RunKey)) return key == null ? null : key.GetValue(autoRunEntry) as string;
        }
    }
}
