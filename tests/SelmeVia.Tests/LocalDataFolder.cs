using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SelmeVia.Kernal.NotifierFunc;
using Xunit;

namespace SelmeVia.Tests
{
    /// <summary>
    /// Each test runs on a data folder of its own, named in the user's key as AlleTix names it; the
    /// tests of the local jobs run one at a time, since the data folder is the process's.
    /// </summary>
    [Collection("SelmeVia local data")]
    public abstract class LocalDataFolder : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "selmevia-" + Guid.NewGuid().ToString("N"));

        protected LocalDataFolder()
        {
            Directory.CreateDirectory(Folder);
            // Flushed at once, for the notifier program a test starts: Mono writes a changed key out seconds later.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Globals.UserRegPath.Substring(Registry.CurrentUser.Name.Length + 1)))
            {
                key.SetValue("ESSDataPath", Folder);
                key.Flush();
            }
            Settings.RefreshCurrentSettings();
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Runs the call that shows windows, closing each window it opens; the rows that its grid
        /// windows showed.
        /// </summary>
        internal static List<object> CloseWindows(Action show)
        {
            List<object> rows = new List<object>();
            using (new System.Threading.Timer(delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    form.BeginInvoke((Action)delegate
                    {
                        if (form is GridWindow) rows.AddRange(((GridWindow)form).Grid.Rows.Cast<DataGridViewRow>().Select(row => row.DataBoundItem));
                        form.Close();
                    });
            }, null, 500, 500))
            {
                show();
                for (int i = 0; i < 50 && Application.OpenForms.Count == 0; i++) Thread.Sleep(100);
                while (Application.OpenForms.Count > 0) Thread.Sleep(100);
            }
            return rows;
        }
    }
}
