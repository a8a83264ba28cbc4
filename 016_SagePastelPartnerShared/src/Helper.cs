/*
 * Exports a DevExpress grid to an Excel workbook at a path the user picks, then offers to open it.
 * Every caption and message comes from the caller. Nothing runs after the save dialog unless it
 * yields a file name, and a failure to open the saved file is shown in a warning box instead of
 * being thrown.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

namespace Sage.Pastel.Partner.Shared
{
    public class Helper : IDisposable
    {
#region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region Public Methods

        public void ExportGrid(GridControl grid, GridView view,
            string exportFilter, string exportTitle,
            string exportSuccessCaption, string exportSuccessText,
            string unableToOpenFileText)
        {
            string sFileName = string.Empty;

            //prompt for file name
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.AddExtension = true;
            dlg.DefaultExt = "Xlsx";
            dlg.OverwritePrompt = true;
            dlg.CheckPathExists = true;
            dlg.Filter = exportFilter;
            dlg.Title = exportTitle;
            dlg.ShowDialog();
            sFileName = dlg.FileName;

            // A cancelled dialog leaves FileName empty, so in that case the method does nothing
            // further.
            if (sFileName != string.Empty)
            {

                //open each detail		
                if (view.RowCount > 0)
                {
                    view.OptionsPrint.PrintDetails = true;
                    view.OptionsPrint.ExpandAllDetails = true;
                }

                //export the grid
                grid.ExportToXlsx(sFileName);

                //prompt to open
                if (MessageBox.Show(exportSuccessText, exportSuccessCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    try
                    {
                        System.Diagnostics.Process.Start(sFileName);
                    }
                    catch (Exception ex)
                    {
                        // The placeholders are swapped with Replace rather than string.Format, so
                        // any other braces in the text stay as typed. For "Unable to open file
                        // {0}. The error message was {1}.", the file path fills the first slot and
                        // the exception message fills the second.
                        string s = unableToOpenFileText.Replace("{0}", sFileName);
                        s = s.Replace("{1}", ex.Message);
                        MessageBox.Show(s, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
            }
        
        }



        #endregion
    }
}
