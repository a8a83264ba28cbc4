using System;
using System.Windows.Forms;
using System.Threading;

using CashbookImport.Controls;

namespace CashbookImport
{
    public partial class FrmBusy : BaseForm
    {
        static FrmBusy ms_frmBusy;
        static Thread ms_oThread;

        /// <summary>
        /// Tracks what the caller asked for, which can differ from whether the form exists yet.
        /// </summary>
        static bool IsShowing = false;

        public FrmBusy()
        {
            this.InitializeComponent();
            this.Icon = ImportUtil.AppIcon;

        }

        // A private entry point for the thread.
        static void ShowForm()
        {
            ms_frmBusy = new FrmBusy();
            Application.Run(ms_frmBusy);
        }

        // Called by the client app to close this splash window...
        public static void HideLoadingScreen()
        {
            if (!IsShowing)
                return;

            IsShowing = false;

            if (ms_frmBusy != null)
            {
                // The form belongs to its own UI thread, so closing it has to be marshalled onto
                // that thread. Closing ends Application.Run and lets the thread exit.
                ms_frmBusy.BeginInvoke(new Action(() =>
                {
                    ms_frmBusy.Close();
                    ms_oThread = null;
                    ms_frmBusy = null;
                }));
            }
        }

        // Called by the client.
        public static void ShowLoadingScreen()
        {
            if (IsShowing)
                return;

            IsShowing = true;

            // A hide call whose BeginInvoke has not run yet leaves the old form in place; in that
            // case no new thread is started.
            if (ms_frmBusy != null)
                return;

            // Show the form on a separate thread.
            ms_oThread = new Thread(new ThreadStart(ShowForm))
            {
                IsBackground = true
            };
            // WinForms needs an STA thread for its message loop.
            ms_oThread.SetApartmentState(ApartmentState.STA);
            ms_oThread.Start();

            // Wait until the form is created before we return to the client code.
            while (ms_frmBusy == null || !ms_frmBusy.IsHandleCreated)
            {
                // The caller waits in whole-second steps until the handle exists, because
                // BeginInvoke in HideLoadingScreen needs a created handle.
                Thread.Sleep(1000);
            }
        }
    }
}
