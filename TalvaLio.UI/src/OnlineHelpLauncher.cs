using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TalvaLio.UI
{
    /// <summary>Opens a page of the online help in the user's browser.</summary>
    public static class OnlineHelpLauncher
    {
        public static void LaunchOnlineHelp(string link)
        {
            try
            {
                Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
            }
            catch (Exception exc)
            {
                // No browser (or no handler for the link): say where the help is.
                MessageBox.Show(link + Environment.NewLine + exc.Message, "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
