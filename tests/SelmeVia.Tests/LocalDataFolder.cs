using System;
using System.IO;
using System.Linq;
using System.Threading;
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
            Registry.SetValue(Globals.UserRegPath, "ESSDataPath", Folder);
            Settings.RefreshCurrentSettings();
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        // Windows Forms' open windows, reached by name: the project references only 020.
        static System.Collections.ICollection OpenForms
        {
            get { return (System.Collections.ICollection)Type.GetType("System.Windows.Forms.Application, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089").GetProperty("OpenForms").GetValue(null, null); }
        }

        /// <summary>
        /// Runs the call that shows windows, closing each window it opens.
        /// </summary>
        protected static void CloseWindows(Action show)
        {
            using (new Timer(delegate
            {
                foreach (object form in OpenForms.Cast<object>().ToArray())
                    form.GetType().GetMethod("BeginInvoke", new[] { typeof(Delegate) }).Invoke(form, new object[] { (Action)(() => form.GetType().GetMethod("Close").Invoke(form, null)) });
            }, null, 500, 500))
            {
                show();
                for (int i = 0; i < 50 && OpenForms.Count == 0; i++) Thread.Sleep(100);
                while (OpenForms.Count > 0) Thread.Sleep(100);
            }
        }
    }
}
