/*
 * Loads a bank statement into the workspace, either from a file or from one of two online feed
 * providers, and records file imports in the import history table. GetCashBookDataFromFile picks a
 * path from the provider title or format title and sets CurrentStatement. On the feed paths it
 * wraps the request in the busy screen. The Netcash paths also call CheckNorsaToMappings, which
 * can add mappings, show a dialog and re-run manageRules. The Bank Feeds path temporarily
 * overwrites the shared Util.CurCloudSetup.LastTransactionID from rows already loaded and restores
 * it afterwards. The remaining handlers style the grid, keep the record count current, prompt for
 * unsaved changes on close, and drive a loading form on its own thread through its window handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using CashbookImport.Models.DTO.ComStructures;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Quanefen.Pastel.Common.Importing.BankStatements;
using Sage.Pastel.Persistence;
using Sage.Providers.AutoBankFeeds;
using System.Runtime.CompilerServices;

namespace CashbookImport
{
    using CashbookImport.Controls;
    using CashbookImport.Models.DTO;
    using DevExpress.XtraGrid.Columns;

    public partial class StatementWorkspace : BaseForm
    {
        /// <summary>
        /// filePath is wrapped in a FileInfo even on the feed paths, but its Name and LastWriteTime
        /// are only written to import history for file-based formats at the end of the method.
        /// </summary>
        public void GetCashBookDataFromFile(string filePath, BankStatementFormat format)
        {
            formClosed = false;
            var file = new FileInfo(filePath);
            //also provide for Bank Feeds transactions
            if (format.Provider.Title == "(Bank Feeds)")
            {
                try
                {
                    FrmBusy.ShowLoadingScreen();
                    AutoBankFeedsImporter importer = (AutoBankFeedsImporter)format.Provider;
                    
                    Util.CurCloudSetup.Token = null; //set this to null so that the api generates a new token everytime it is run

                    // Saved so the finally block below can put the setup's stored ID back, whether
                    // the request succeeds or throws.
                    var lastID = Util.CurCloudSetup.LastTransactionID;

                    try
                    {
                        if (statementDataSet.Statement.Count() > 0)
                        {
                            // Picks the Extra1 values of loaded rows that are non-empty and made
                            // only of digits, and writes the highest into LastTransactionID before
                            // the request. For example, Extra1 values "105", "98", "ABC" and ""
                            // give 105.
                            List<string> imported = statementDataSet.Statement
                                .Where(x => !string.IsNullOrEmpty(x.Extra1) && x.Extra1.All(char.IsDigit))
                                .Select(x => x.Extra1)
                                .ToList();
                            if (imported.Count() > 0)
                            {
                               var value = imported.Max(x => int.Parse(x));
                               Util.CurCloudSetup.LastTransactionID = value;
                            }

                        }

                    
                        // The importer receives the setup with its cleared token and the
                        // temporarily raised LastTransactionID, so both must be set before this
                        // call.
                        importer.SetCloudInfo(Util.CurCloudSetup, Util.CurCloudServer, Util.CurCloudSettings);

                        CurrentStatement = importer.GetBankStatement();
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        // Restoring here means the raised ID only affects this one request and is
                        // never left in the shared setup.
                        Util.CurCloudSetup.LastTransactionID = lastID;
                    }

                   

                    // An empty result is not treated as an error: CurrentStatement stays the empty
                    // statement and the user is only informed.
                    if (CurrentStatement.Transactions.Count == 0)
                    {
                        {
                            MessageBox.Show(this, "Request was completed, but no new transactions were returned.", "Banking Cloud", MessageBoxButtons.OK, MessageBoxIcon.Question);
                        }
                    }

                    FrmBusy.HideLoadingScreen();                    
                }
                catch (Exception ex)
                {
                    // The busy screen is hidden before rethrowing so it does not stay open over
                    // the form after a failure.
                    FrmBusy.HideLoadingScreen();
                    throw ex;
                }
            }
            else if (format.Provider.Title == "(Netcash Feeds)")
            {
                // The Netcash feed importer must be given Util.NorsaToGuid before GetBankStatement
                // is called.
                Quanefen.Pastel.Common.Importing.BankStatements.Providers.NorsaToFeeds.AutoNorsaToFeedsImporter importer = (Quanefen.Pastel.Common.Importing.BankStatements.Providers.NorsaToFeeds.AutoNorsaToFeedsImporter)format.Provider;
                importer.Set(Util.NorsaToGuid);
                try
                {
                    FrmBusy.ShowLoadingScreen();
                    CurrentStatement = importer.GetBankStatement();
                    FrmBusy.HideLoadingScreen();
                    //if no transactions found, let the user know.
                    if (CurrentStatement.Transactions.Count() == 0)
                    {
                        MessageBox.Show("Netcash transactions are up to date, please try again tomorrow.", "Netcash", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Quanefen.Pastel.Common.Importing.BankStatements.Providers.NorsaToFeeds.NorsaToStatementException spe)
                {
                    FrmBusy.HideLoadingScreen();
                    // The exception carries a statement, which becomes CurrentStatement.
                    // Service-defined errors show only the message, while other errors also pass
                    // the exception's full text to CustomMessageBox.
                    CurrentStatement = spe.Statement;
                    if (spe.IsServiceDefinedError == true)
                    {
                        CustomMessageBox.Show(spe.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, this, 10, false, "", "");
                    }
                    else
                    {
                        CustomMessageBox.Show(spe.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, this, 10, true, spe.ToString(), "");
                    }
                }
                catch (Exception e)
                {
                    // Any other failure is shown and swallowed, so CurrentStatement keeps whatever
                    // value it had before this call.
                    FrmBusy.HideLoadingScreen();
                    CustomMessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, this, 10, true, e.ToString(), "");
                }
                finally
                {
                    // Runs on success and on failure, so new transaction types are still checked
                    // after an error.
                    CheckNorsaToMappings();
                }
            }
            else if (format.Title == "Netcash")
            {
                // Opening and closing balance rows are dropped by exact description match. A
                // description with different case or spacing would stay in the statement.
                BankStatement stmt = format.Provider.GetBankStatement(filePath, format);
                
                stmt.Transactions = stmt.Transactions.Where(t => t.Description != "Closing Balance" &&
                    t.Description != "Opening Balance")
                    .ToList();
                CurrentStatement = stmt;
                CheckNorsaToMappings();
            }
            else
            {
                // All other formats read the file through their own provider with no filtering.
                CurrentStatement = format.Provider.GetBankStatement(filePath, format);
            }


            // A history row is written only for file imports that produced at least one
            // transaction, and it records the current BatchID with the file's name and write time.
            if (CurrentStatement.Transactions.Count > 0 && !(format.Provider.Title == "(Bank Feeds)") && !(format.Provider.Title == "(Netcash Feeds)")) // above required because batch id will not be set on every transactions
            {
                var historyTableAdapter = new StatementDataSetTableAdapters.ImportHistoryTableAdapter();
                historyTableAdapter.Insert(DateTime.Now, file.Name, file.LastWriteTime, BatchID);
            }
        }

        /// <summary>
        /// Counts transaction types whose third item is null, ignoring those whose second item is
        /// "NO GL EFFECT". If any are found, it adds mappings, then keeps newmappings true while
        /// the modal dialog and manageRules(false) run, and clears it afterwards.
        /// </summary>
        private void CheckNorsaToMappings()
        {
            VistaDBHelper helper = new VistaDBHelper();
            //check if new code from norsato
            int unmappedTransactionCount = helper.GetNorsaToTransactionTypes().Where(x => x.Item3 == null && x.Item2 != "NO GL EFFECT").Count();
            if (unmappedTransactionCount > 0)
            {
                //add the new codes
                helper.AddNorsaToMappings();
                newmappings = true;
                new NorsaToMappingMessageForm().ShowDialog();
                //store methods
                manageRules(false);
                newmappings = false;
            }
        }

        public bool formClosed { get; set; }

        private void VwStatement_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Columns are matched on Name rather than FieldName, so renaming a grid column in the
            // designer drops it from this styling.
            if (e.Column.Name == "colPeriod" || e.Column.Name == "colDescription1" || e.Column.Name == "colDebit1" || e.Column.Name == "colCredit1")
            {
                //grey out these columns - they are read only data
                e.Appearance.BackColor = Color.FromArgb(230, 232, 236);
                e.Appearance.ForeColor = Color.Black;
            }
        }
        private void statementBindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // The label is pluralised on the binding source count: 1 gives "1 record", while 0 and
            // 3 give "0 records" and "3 records".
            lblRecordCount.Text = string.Format("{0} record{1}", statementBindingSource.Count, statementBindingSource.Count == 1 ? string.Empty : "s");
        }

        private void StatementWorkspace_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes with reason None skip the unsaved-changes check entirely.
            if (e.CloseReason != CloseReason.None)
            {
                try
                {
                    // Posting the active editor and the current row first pushes any in-progress
                    // cell edit into the dataset, so GetChanges can see it.
                    this.vwStatement.PostEditor();
                    this.vwStatement.UpdateCurrentRow();
                    // The prompt is skipped when the account was removed, which lets
                    // miDisconnectAccount_Click close the form without asking.
                    if (this.Visible && this.statementDataSet.Statement.GetChanges() != null && !FinalBatch.AccountRemoved)
                    {
                        DialogResult dr = MessageBox.Show("Would you like to save your changes without submitting the batch?", "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            save();
                        }
                        // Once the prompt appears, the close is always cancelled. Yes saves and
                        // then hides the form, No hides it without saving, and Cancel leaves it
                        // shown, so the form is hidden rather than closed.
                        e.Cancel = true;
                        if (dr != DialogResult.Cancel)
                        {
                            this.Hide();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while committing edits or saving also cancels the close, so the
                    // form stays open with its data.
                    e.Cancel = true;
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void grdStatement_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape outside an edit is marked handled so the grid ignores it, while during an
            // edit Escape still reaches the editor.
            if (e.KeyCode == Keys.Escape && !vwStatement.IsEditing)
                e.Handled = true;
        }

        private void repositoryLookup_KeyDown(object sender, KeyEventArgs e)
        {
            LookUpEdit editor = sender as LookUpEdit;

            // Pressing Tab with the popup open commits the highlighted popup row as the edit value
            // before the editor closes, so tabbing out selects that row.
            if (e.KeyCode == Keys.Tab && editor.IsPopupOpen)
            {
                PopupLookUpEditForm popup = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as PopupLookUpEditForm;
                if (popup != null)
                    editor.EditValue = popup.CurrentValue;

                vwStatement.CloseEditor();
            }
        }

        private void maxLengthEdit_Enter(object sender, EventArgs e)
        {
            // Limits typing to the MaxLength of the dataset column bound to the focused grid
            // column, which ties this handler to editors whose field names match Statement
            // columns.
            var dataColumn = statementDataSet.Statement.Columns[vwStatement.FocusedColumn.FieldName];
            (sender as TextEdit).Properties.MaxLength = dataColumn.MaxLength;
        }

        public void bringToFront(string windowName)
        {
            try
            {
                this.GetWindowHandle(string.Empty, windowName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        ///     Activates a window based on it's main window handle.
        /// </summary>
        /// <param name="hWnd">Main window handle to activate.</param>
        /// <returns>Main window handle of the activated window.  Returns -1 if unsuccessful.</returns>
        public int ActivateWindow(int hWnd)
        {
            // Handles of zero or below return -1 without calling any window function.
            if (hWnd > 0)
            {
                if (IsIconic(hWnd))
                {
                    // A minimised window is restored asynchronously before it is brought to the
                    // foreground.
                    ShowWindowAsync(hWnd, 9);
                }
                SetForegroundWindow(hWnd);
                return hWnd;
            }
            return -1;
        }

        public int GetWindowHandle(string className, string windowName)
        {
            // Empty strings become null so FindWindow treats that criterion as matching any
            // window.
            className = className == string.Empty ? null : className;
            windowName = windowName == string.Empty ? null : windowName;

            return FindWindow(className, windowName);
        }

        private void HideLoadingScreen()
        {
            // The loading form runs on another thread, so it is closed by posting WM_CLOSE to its
            // handle rather than calling its methods. Nothing happens if no handle is recorded.
            if (this.loadingThreadFormHandle != IntPtr.Zero)
            {
                PostMessage(this.loadingThreadFormHandle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void ShowLoadingScreen()
        {
            // Only one loading form exists at a time: a new one is created only while no handle is
            // recorded.
            if (this.loadingThreadFormHandle == IntPtr.Zero)
            {
                FrmBusy frmBusy = new FrmBusy();
                Point newLocation = this.Location;
                // Centres the busy form over this form. For example, an 800-wide form and a
                // 200-wide busy form give an X offset of 400 - 100 = 300.
                newLocation.Offset((this.Width / 2) - (frmBusy.Width / 2), (this.Height / 2) - (frmBusy.Height / 2));
                frmBusy.Location = newLocation;
                // Required to get handle to send close message
                frmBusy.HandleCreated += new EventHandler(LoadingFormHandleCreated);
                // Resetting the handle on destroy lets ShowLoadingScreen create a fresh form next
                // time and stops HideLoadingScreen posting to a dead handle.
                frmBusy.HandleDestroyed += new EventHandler(LoadingFormHandleDestroyed);
                frmBusy.RunInNewThread(false);
            }
        }

        private void LoadingFormHandleCreated(object sender, EventArgs e)
        {
            Control control = sender as Control;
            this.loadingThreadFormHandle = control.Handle;
            // Each handler unsubscribes after its first call, so recreating the form's handle does
            // not overwrite the stored value.
            control.HandleCreated -= LoadingFormHandleCreated;
        }

        private void LoadingFormHandleDestroyed(object sender, EventArgs e)
        {
            Control control = sender as Control;
            this.loadingThreadFormHandle = IntPtr.Zero;
            control.HandleDestroyed -= LoadingFormHandleDestroyed;
        }

        private void tabDebitsCredits_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The selected tab's text is drawn in a bold copy of the tab font, and every tab's
            // text is inset 3 pixels from its bounds.
            if (e.Index == this.tabDebitsCredits.SelectedIndex)
            {
                e.Graphics.DrawString(tabDebitsCredits.TabPages[e.Index].Text, new Font(tabDebitsCredits.Font, FontStyle.Bold)
                    , Brushes.Black, new PointF(e.Bounds.X + 3, e.Bounds.Y + 3));
            }
            else
            {
                e.Graphics.DrawString(tabDebitsCredits.TabPages[e.Index].Text, tabDebitsCredits.Font, Brushes.Black, new PointF(e.Bounds.X + 3, e.Bounds.Y + 3));
            }

        }

        private void StatementWorkspace_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint and draws at fixed positions on the form's own surface.
            DrawVisualStyleElementTabBody(e);

        }

        public void DrawVisualStyleElementTabBody(PaintEventArgs e)
        {
            // First, we'll see if the Tab Body element is defined in the current visual style.
            if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(
                            System.Windows.Forms.VisualStyles.VisualStyleElement.Tab.Body.Normal))
            {
                // We can create a new VisualStyleRenderer object using the element we're wanting to draw
                System.Windows.Forms.VisualStyles.VisualStyleRenderer renderer =
                    new System.Windows.Forms.VisualStyles.VisualStyleRenderer(
                    System.Windows.Forms.VisualStyles.VisualStyleElement.Tab.Body.Normal);

                // Now, we'll calculate the Location and Size of the Rectangle where the element will be rendered.
                Rectangle elementBounds = new Rectangle(10, 50, 50, 50);

                // Then we draw the background for the element within this rectangle.
                renderer.DrawBackground(e.Graphics, elementBounds);

                // Now, we'll just draw a label that says to which element this corresponds.
                e.Graphics.DrawString("VisualStyleElement.Tab.Body.Normal", this.Font, Brushes.Black, new Point(10, 10));
            }
            else
            {
                // The current visual style doesn't define this element, so we'll write a message to the form stating that.
                e.Graphics.DrawString("This element is not defined in the current visual style.", this.Font, Brushes.Black, new Point(10, 10));
            }
        }

        private void miDisconnectAccount_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter does not disconnect the account.
            if(MessageBox.Show(this, "You are about to disconnect this current Cash Book from Bank Feeds. \nDo you want to continue?", "Banking Cloud", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // The batch is replaced with an empty one flagged AccountRemoved only when
                // deletion reports success. FormClosing checks that flag, so the Close call goes
                // through without the unsaved-changes prompt.
                var result = Util.DeleteBankAccount();
                if(result)
                {
                    //clean up
                    FinalBatch = new CashBookTransactionArray();
                    FinalBatch.AccountRemoved = true;
                    this.Close();
                }
            }
        }

        private void btnBankingCloud_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the main part of the button opens the same dropdown as its arrow.
            btnBankingCloud.ShowDropDown();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
