// Stand-in for DevExpress's PDF viewer control (DevExpress WinForms can't be had): it holds a loaded
// PDF and prints it. It renders nothing itself: printing hands the document to the system's print
// spooler (CUPS, through its `lp` command), which renders PDF for the named printer.
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraPdfViewer
{
    public class PdfViewer : Control
    {
        byte[] document;
        string documentName;

        /// <summary>Whether a window tells that the document is being printed, while it is.</summary>
        public bool ShowPrintStatusDialog { get; set; }

        public void LoadDocument(string path)
        {
            document = File.ReadAllBytes(path);
            documentName = Path.GetFileName(path);
        }

        public void LoadDocument(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                document = copy.ToArray();
            }
            documentName = "Document";
        }

        /// <summary>Lets the user choose the printer and copies, starting from the settings, then prints.</summary>
        public void ShowPrintDialog(PrinterSettings settings)
        {
            using (var dialog = new PrintDialog { PrinterSettings = settings, UseEXDialog = true })
                if (dialog.ShowDialog() == DialogResult.OK)
                    Print(dialog.PrinterSettings);
        }

        /// <summary>Sends the document to the settings' printer, as many (collated) copies as they ask.</summary>
        public void Print(PrinterSettings settings)
        {
            if (document == null)
                throw new InvalidOperationException("No document is loaded.");
            string file = Path.GetTempFileName();
            Form status = null;
            try
            {
                File.WriteAllBytes(file, document);
                if (ShowPrintStatusDialog)
                {
                    status = new Form { Text = "Printing", Width = 320, Height = 100, StartPosition = FormStartPosition.CenterScreen };
                    status.Controls.Add(new Label { Text = "Printing " + documentName + " on " + settings.PrinterName, Dock = DockStyle.Fill });
                    status.Show();
                    Application.DoEvents();
                }
                var info = new ProcessStartInfo("lp", string.Format("-d \"{0}\" -n {1} -o Collate=True -t \"{2}\" \"{3}\"", settings.PrinterName, settings.Copies, documentName, file))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                using (Process lp = Process.Start(info))
                {
                    lp.StandardOutput.ReadToEnd();
                    string error = lp.StandardError.ReadToEnd();
                    lp.WaitForExit();
                    if (lp.ExitCode != 0)
                        throw new InvalidOperationException("Printing to " + settings.PrinterName + " failed: " + error.Trim());
                }
            }
            finally
            {
                if (status != null)
                    status.Dispose();
                File.Delete(file);
            }
        }
    }
}
