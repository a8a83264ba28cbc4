/*
 * Maps imported bank statement rows to ledger accounts using stored matching rules, gives each row
 * a day-month reference number from per-date sequence counters, and handles the toolbar and grid
 * menu commands of the statement form. ProcessMatchingRules tries the rules in priority order
 * against each open row and copies account, module, tax rate and project from the first rule that
 * applies. The reference methods read the ReferenceSequence table or the REFERENCES dictionary
 * loaded from it by LoadReferences, write ddMMnnnn references onto rows, and record the last
 * number used for each MMdd key so SaveReferences can store it. The referenceSaved flag connects
 * the Excel import, the batch SaveReferences overload and AssignReferencesNew, which uses it to
 * decide whether to count back over the imported batch.
 */
namespace CashbookImport
{
  using CashbookImport.Controls;
  using CashbookImport.Exceptions;
  using CashbookImport.Properties;
  using Quanefen.Pastel.Common.Importing.BankStatements;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Diagnostics;
  using System.Linq;
  using System.Windows.Forms;

  public partial class StatementWorkspace : BaseForm
  {
    /// <summary>
    /// When refresh is set, rules are reloaded from the database and AutoMapped is reset on each
    /// row examined. When overwrite is set, a matching rule also replaces an account that is
    /// already filled. An exception inside the try is shown in a message box and is not rethrown.
    /// </summary>
    private void ProcessMatchingRules(bool refresh = false, bool overwrite = false)
    {
      // Maps transaction type codes to a NorsaTo ledger account key for the first matching branch
      // below. It is fetched outside the try, so a failure here reaches the caller.
      Dictionary<string, string> norsaToTransactionTypeDictionary = new Sage.Pastel.Persistence.VistaDBHelper().GetNorsaToTransactionTypeDictionary();

      try
      {
        if (refresh) new StatementDataSetTableAdapters.MatchRulesTableAdapter().Fill(statementDataSet.MatchRules);

        // The first rule that matches wins, so this order decides the outcome. Lowest Priority
        // comes first. Among rules with the same priority and keywords, the higher CashbookID is
        // tried first.
        DataRow[] rules = statementDataSet.MatchRules.Select(null, "Priority,Keywords,CashbookID desc");

        // CurrentRows leaves out rows that are marked deleted.
        foreach (StatementDataSet.StatementRow tran in statementDataSet.Statement.Select(null, string.Empty, DataViewRowState.CurrentRows))
        {
          // Rows whose Extra1 starts with "C_", and rows that have an Extra1 and a non-empty
          // Extra2, are never remapped.
          if (tran.Extra1 != null && tran.Extra1.StartsWith("C_")) continue;
          if (tran.Extra1 != null && tran.Extra2 != null && !tran.Extra1.StartsWith("C_") && tran.Extra2.Length > 0)
          { continue; }
          if (refresh) tran.AutoMapped = 0;

          string desc = System.Text.RegularExpressions.Regex.Replace(tran.Description, @"\s+", string.Empty);

          foreach (StatementDataSet.MatchRulesRow rule in rules)
          {
            bool found = false;

            // An Effect of 0 applies to both batches, and a CashbookID of 0 applies to any
            // cashbook. Any other value must equal the row's Batch or the current BatchID.
            if (rule.Effect != 0 && rule.Effect != tran.Batch) continue;
            if (rule.CashbookID != 0 && rule.CashbookID != BatchID) continue;

            // The keyword list is split on commas and semicolons. "a, b;;c" gives "a", "b", "" and
            // "c", and the empty entry is skipped in the loop below.
            string[] keywords = System.Text.RegularExpressions.Regex.Replace(rule.Keywords, @"\s+", string.Empty).Split(new char[] { ',', ';' });

            // This branch runs only when the row has a transaction type, the rule has a NorsaTo
            // account and Util.NorsaToGuid is set. Otherwise the keyword branch runs, and it skips
            // any rule that has a NorsaTo account, so such a rule can only match here.
            if (!string.IsNullOrEmpty(tran.TransactionType) && !string.IsNullOrEmpty(rule.NorsaToLedgerAccount) && !string.IsNullOrEmpty(Util.NorsaToGuid))
            {
              if (norsaToTransactionTypeDictionary.ContainsKey(tran.TransactionType) && (norsaToTransactionTypeDictionary[tran.TransactionType] == rule.NorsaToLedgerAccount) &&
                  !string.IsNullOrEmpty(rule.LedgerDescription) && !string.IsNullOrEmpty(rule.Account) && !string.IsNullOrEmpty(rule.NorsaToLedgerAccount))
              {
                // AutoMapped records the rule ID even when the account below is left as it is.
                tran.AutoMapped = rule.ID;

                // The account, module, tax and project are only written when the row has no
                // account yet or the caller asked to overwrite.
                if (string.IsNullOrWhiteSpace(tran.Account) | overwrite)
                {
                  if (!string.IsNullOrWhiteSpace(rule.LedgerDescription))
                  {
                    // The prefix check stops the tag being added again on a second run. A
                    // description "Salary" becomes "[K] DEP - Salary" once and then stays that
                    // way.
                    if (!tran.Description.StartsWith("[" + rule.NorsaToLedgerAccount + "] " + tran.TransactionType + " - "))
                      tran.Description = "[" + rule.NorsaToLedgerAccount + "] " + tran.TransactionType + " - " + tran.Description;

                    tran.LedgerDescription = rule.LedgerDescription;
                  }

                  tran.Module = rule.Module;
                  tran.Account = rule.Account;

                  // Only module 0 rows carry a tax rate. An enforced tax rate on the GL account
                  // comes first, then the rule's own rate if it is not NullTaxRate, and otherwise
                  // the account's default rate.
                  if (tran.Module == 0)
                  {
                    if (UseTax)
                    {
                      if (Util.GetGLAccountTaxRateEnforced(tran.Account))
                      {
                        tran.TaxRate = Util.GetGLAccountTaxRate(tran.Account);
                      }
                      else if (rule.TaxRate != Util.NullTaxRate)
                      {
                        tran.TaxRate = rule.TaxRate;
                      }
                      else
                        tran.TaxRate = Util.GetGLAccountTaxRate(tran.Account);
                    }
                    else tran.TaxRate = Util.NullTaxRate;
                  }
                  else tran.TaxRate = Util.NullTaxRate;

                  if (!string.IsNullOrWhiteSpace(rule.Project)) tran.Project = rule.Project;
                }

                // Stamps the matched rule in the in-memory MatchRules table. This runs whether or
                // not the row's fields were overwritten.
                rule.LastUsed = DateTime.Now;
                found = true;
              }
            }
            else
            {
              // The comparison is a case-insensitive substring test on the stripped description.
              // The first keyword that hits applies the rule and leaves the keyword loop.
              foreach (string check in keywords)
              {
                if (check.Length == 0 || desc.ToUpper().IndexOf(check.ToUpper()) < 0 || !string.IsNullOrEmpty(rule.NorsaToLedgerAccount))
                  continue;

                tran.AutoMapped = rule.ID;

                if (string.IsNullOrWhiteSpace(tran.Account) | overwrite)
                {
                  if (!string.IsNullOrWhiteSpace(rule.LedgerDescription))
                  {
                    tran.LedgerDescription = rule.LedgerDescription;
                  }

                  tran.Module = rule.Module;
                  tran.Account = rule.Account;
                  // The tax rate precedence here is the same as in the NorsaTo branch above.
                  if (tran.Module == 0)
                  {
                    if (UseTax)
                    {
                      if (Util.GetGLAccountTaxRateEnforced(tran.Account))
                      {
                        tran.TaxRate = Util.GetGLAccountTaxRate(tran.Account);
                      }
                      else if (rule.TaxRate != null)
                      {
                        tran.TaxRate = rule.TaxRate;
                      }
                      else
                        tran.TaxRate = Util.GetGLAccountTaxRate(tran.Account);
                    }
                    else tran.TaxRate = Util.NullTaxRate;
                  }
                  else tran.TaxRate = Util.NullTaxRate;

                  if (!string.IsNullOrWhiteSpace(rule.Project)) tran.Project = rule.Project;
                }

                rule.LastUsed = DateTime.Now;
                found = true;
                break;
              }
            }

            // Stops trying further rules for this row once one has matched.
            if (found) break;
          }
        }

        vwStatement.RefreshEditor(true);
      }
      catch (Exception ex)
      {
        MessageBox.Show("An error occurred while processing matching rules: " + ex.Message, "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void clearAutoMappedStatus()
    {
      foreach (StatementDataSet.StatementRow tran in statementDataSet.Statement.Select(string.Empty, string.Empty,
          DataViewRowState.CurrentRows))
        tran.AutoMapped = 0;
    }

    /// <summary>
    /// Renumbers every row in date order. For each new date, the counter starts at that date's
    /// stored seq plus one. For example, with a stored 5 for "0312", three rows dated 12 March get
    /// 12030006, 12030007 and 12030008. First() throws if the ReferenceSequence table has no entry
    /// for that MMdd.
    /// </summary>
    private void AssignReferences2(BankStatement stmt = null)
    {
      DateTime lastDate = DateTime.MinValue;
      var seqno = 1;
      var useSeqMemoryTable = false;

      new StatementDataSetTableAdapters.ReferenceSequenceTableAdapter().Fill(statementDataSet.ReferenceSequence);

      var batchtran = stmt == null ? 0 : stmt.Transactions.Count;

      DataRow[] trans = statementDataSet.Statement.Select(string.Empty, "Date");

      for (var i = 0; i < trans.Length; i++)
      {
        var tran = (StatementDataSet.StatementRow)trans[i];

        if (tran.Date == lastDate)
          seqno++;
        else
        {
          // Before moving to a new date, the finished date's counter, less the statement's
          // transaction count, is written back to its sequence rows.
          if (useSeqMemoryTable)
          {
            foreach (var rs in statementDataSet.ReferenceSequence.Where(rs => rs.dateref == lastDate.ToString("MMdd")))
              rs.seq = seqno - batchtran;

            useSeqMemoryTable = false;
          }

          lastDate = tran.Date;
          seqno = statementDataSet.ReferenceSequence.Where(rs => rs.dateref == tran.Date.ToString("MMdd")).Select(rs => rs.seq).First() + 1;
          useSeqMemoryTable = true;
        }

        // Keeps the number at four digits, so the number after 9999 is 1.
        if (seqno == 10000)
          seqno = 1;

        // The format is two-digit day, two-digit month, then the four-digit sequence. 5 January
        // with sequence 42 gives "05010042".
        tran.Reference = string.Format("{0:D2}{1:D2}{2:D4}", tran.Date.Day, tran.Date.Month, seqno);
      }

      // The last date in the loop is never followed by a date change, so its counter is stored
      // here.
      foreach (var rs in statementDataSet.ReferenceSequence.Where(rs => rs.dateref == lastDate.ToString("MMdd")))
        rs.seq = seqno - batchtran;
    }

    /// <summary>
    /// Numbers only rows whose Reference is empty, using the in-memory REFERENCES counters keyed by
    /// MMdd. Each row writes its number back to the dictionary, so the next row with the same date
    /// gets the next number. A date with no key throws.
    /// </summary>
    private void AssignReferences(BankStatement stmt = null)
    {
      IEnumerable<StatementDataSet.StatementRow> trans = statementDataSet.Statement.Where(s => s.Reference.Length == 0);

      foreach (StatementDataSet.StatementRow tran in trans)
      {
        var datestr = tran.Date.ToString("MMdd");
        var seqno = REFERENCES[datestr] + 1;

        if (seqno >= 10000)
          seqno = 1;

        tran.Reference = string.Format("{0:D2}{1:D2}{2:D4}", tran.Date.Day, tran.Date.Month, seqno);

        REFERENCES[datestr] = seqno;
      }
    }

    /// <summary>
    /// Fills the sequence table, seeds it once through the persistence helper if it is empty, then
    /// rebuilds REFERENCES from it. Add throws if two rows share a dateref.
    /// </summary>
    public void LoadReferences()
    {
      var rsta = new StatementDataSetTableAdapters.ReferenceSequenceTableAdapter();
      rsta.Fill(statementDataSet.ReferenceSequence);

      if (statementDataSet.ReferenceSequence.Rows.Count == 0)
      {
        new Sage.Pastel.Persistence.VistaDBHelper().PopulateReferenceSequenceTable();
        rsta.Fill(statementDataSet.ReferenceSequence);
      }

      REFERENCES.Clear();

      foreach (var rs in statementDataSet.ReferenceSequence)
        REFERENCES.Add(rs.dateref, rs.seq);
    }

    /// <summary>
    /// Copies the REFERENCES counters into the sequence rows and writes them to the database.
    /// AcceptChanges then marks every table in the dataset unchanged, including Statement.
    /// </summary>
    private void SaveReferences()
    {
      foreach (var rs in statementDataSet.ReferenceSequence)
        rs.seq = REFERENCES[rs.dateref];

      statementDataSet.ReferenceSequence.GetChanges();
      referenceSequenceTableAdapter.Update(statementDataSet.ReferenceSequence);
      statementDataSet.AcceptChanges();
    }

    /// <summary>
    /// Renumbers all rows by date, like AssignReferences2. Here, though, the start of each date is
    /// pulled back by the number of imported statement transactions on that date, but only when
    /// referenceSaved is set.
    /// </summary>
    private void AssignReferencesNew(BankStatement stmt = null)
    {
      var lastTranDate = DateTime.MinValue.ToString(@"MMdd");
      int dateSeq = 1;

      var crossedDayThreshold = false;

      new StatementDataSetTableAdapters.ReferenceSequenceTableAdapter().Fill(statementDataSet.ReferenceSequence);

      // assign last reference used for each date
      Dictionary<string, int> depositSeqMap = new Dictionary<string, int>();
      Dictionary<string, int> paymentSeqMap = new Dictionary<string, int>();
      depositSeqMap.Clear();
      paymentSeqMap.Clear();

      // Counts the statement's transactions per MMdd key. The result is null when no statement is
      // passed.
      var tranDateCountMap = stmt == null ? null : stmt.Transactions.GroupBy(t => t.Date.ToString(@"MMdd"))
          .Select(group => new { Date = group.Key, Count = group.Count() }).ToDictionary(d => d.Date);

      foreach (StatementDataSet.StatementRow tran in statementDataSet.Statement.Select(string.Empty, "Date"))
      {
        var tranDate = tran.Date.ToString(@"MMdd");

        if (!depositSeqMap.ContainsKey(tranDate))
          depositSeqMap.Add(tranDate, 0);

        if (!paymentSeqMap.ContainsKey(tranDate))
          paymentSeqMap.Add(tranDate, 0);

        // previous trans, same date
        if (tranDate == lastTranDate)
          dateSeq++;
        // new trans, different date
        else
        {
          // previous date, update date sequence for cash book data transactions
          if (crossedDayThreshold)
          {
            foreach (var rs in statementDataSet.ReferenceSequence.Where(rs => rs.dateref == lastTranDate))
              rs.seq = dateSeq;

            crossedDayThreshold = false;
          }

          lastTranDate = tran.Date.ToString(@"MMdd");

          dateSeq = 1;

          // Nothing is subtracted when there is no statement or the date is not in it. Nothing is
          // subtracted either when the grid holds exactly as many rows as the statement, so the
          // whole grid is this import.
          int batchTransCount = tranDateCountMap == null || !tranDateCountMap.ContainsKey(tranDate) ||
              statementDataSet.Statement.Count == stmt.Transactions.Count ? 0 :
              tranDateCountMap[tranDate].Count;

          // D3275 - load batch trans always
          if (!referenceSaved)
          {
            batchTransCount = 0;
          }

          // With a stored 10 and three imported rows on that date, numbering restarts at 8. The
          // key is MMdd only, so the same day and month in different years share one counter.
          dateSeq = statementDataSet.ReferenceSequence.Where(rs => rs.dateref == tranDate).Select(rs => rs.seq).First() + 1 - batchTransCount;

          crossedDayThreshold = true;
        }

        if (dateSeq >= 10000)
          dateSeq = 1;

        tran.Reference = string.Format("{0:D2}{1:D2}{2:D4}", tran.Date.Day, tran.Date.Month, dateSeq);

        if (tran.Credit <= 0 && tran.Debit > 0) depositSeqMap[tranDate] = dateSeq;
        if (tran.Credit > 0 && tran.Debit <= 0) paymentSeqMap[tranDate] = dateSeq;
      }

      foreach (var rs in statementDataSet.ReferenceSequence.Where(rs => rs.dateref == lastTranDate))
        rs.seq = dateSeq;

      // Clears the flag so the next renumbering does not count back over the batch unless an
      // import or save sets the flag again.
      referenceSaved = false;
    }

    private void lnkClearFilter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Clears both the applied filter and the text typed into the filter box.
      RecordFilter = userFilter = string.Empty;
      txtFilterBox.Text = string.Empty;
    }

    private void btnImport_Click(object sender, EventArgs e)
    {
      importFile();
    }

    private void btnMappingConfig_Click(object sender, EventArgs e)
    {
      manageRules(false);
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
      try
      {
        // After saving, the selection kept by a revert is restored. On an error the stack trace is
        // shown and isDirty stays set.
        save();

        foreach (var selectedRow in selectedRows)
        {
          vwStatement.SelectRow(selectedRow);
        }

        isDirty = false;
        updateToolbar();

        MessageBox.Show("Changes were saved successfully!", "Changes Saved", MessageBoxButtons.OK,
            MessageBoxIcon.Information);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace,
            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void toolStripButton1_Click(object sender, EventArgs e)
    {
      // Rule management from this button only opens when the grid has rows.
      if (vwStatement.RowCount > 0)
        this.manageRules(true);
    }

    private void toolStripButton3_Click(object sender, EventArgs e)
    {
      // Commits any cell that is still being edited so the summary sees its value.
      vwStatement.PostEditor();
      vwStatement.UpdateCurrentRow();

      this.showSummary();
    }

    private void btnSubmit_Click(object sender, EventArgs e)
    {
      // The main button only toggles its drop-down, and the flag tracks whether the drop-down was
      // last shown.
      if (sender == btnSubmit)
      {
        if (hideCashBookSubmitDropDown)
        {
          this.hideCashBookSubmitDropDown = false;
          this.btnSubmit.HideDropDown();
        }
        else
        {
          this.hideCashBookSubmitDropDown = true;
          this.btnSubmit.ShowDropDown();
        }
      }
      else
      {
        // Rows are saved before validation. The menu item that was clicked decides which batch is
        // submitted, and any other sender submits the collective batch.
        save();

        if (sender == btnSubmitPayments)
          this.Util.ElectedBatch = Enumerations.CashBookBatch.Payments;
        else if (sender == btnSubmitReceipts)
          this.Util.ElectedBatch = Enumerations.CashBookBatch.Receipts;
        else
          this.Util.ElectedBatch = Enumerations.CashBookBatch.Collective;

        if (validateSubmit())
        {
          // On success the form closes with OK and the in-memory reference counters are persisted.
          this.DialogResult = DialogResult.OK;
          this.Hide();
          this.SaveReferences();
          this.hideCashBookSubmitDropDown = false;
        }
        else
        {
          MessageBox.Show(
              "The current batch cannot be submitted due to one or more invalid field values.  Please review any indicated errors.",
              "Batch Invalid", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// Saves the sequence table only once until referenceSaved is cleared. Setting the flag makes
    /// the next AssignReferencesNew count back over the imported batch.
    /// </summary>
    private void SaveReferences(Enumerations.CashBookBatch cashBookBatch)
    {
      if (referenceSaved) return;

      statementDataSet.ReferenceSequence.GetChanges();
      referenceSequenceTableAdapter.Update(statementDataSet.ReferenceSequence);
      statementDataSet.AcceptChanges();

      referenceSaved = true;
    }

    private void btnRevert_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show("You are about to undo all changes since your last save.  Continue?", "Confirm Revert",
          MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        // The focused row handle and selection are captured before the reload. Unposted rows are
        // then reloaded from the database and focus is restored if it was on a real row.
        var focusedRowHandle = vwStatement.FocusedRowHandle;

        selectedRows = vwStatement.GetSelectedRows();
        selectionCleared = false;

        statementTableAdapter.FillByPosted(statementDataSet.Statement, false);

        if (focusedRowHandle >= 0)
          vwStatement.FocusedRowHandle = focusedRowHandle;

        isDirty = false;
        updateToolbar();
      }
    }

    private void excelImport_Click(object sender, EventArgs e)
    {
      // The "all" button only toggles its drop-down. The other items choose a batch, import the
      // file, and rerun matching with a refresh and overwrite.
      if (sender == btnExcelImportAll)
      {
        if (hideImportDropDown)
        {
          this.btnExcelImportAll.HideDropDown();
          hideImportDropDown = false;
        }
        else
        {
          this.btnExcelImportAll.ShowDropDown();
          hideImportDropDown = true;
        }

        return;
      }

      var batch = Enumerations.CashBookBatch.Collective;
      if (sender == btnExcelImportPayments)
        batch = Enumerations.CashBookBatch.Payments;
      else if (sender == btnExcelImportReceipts)
        batch = Enumerations.CashBookBatch.Receipts;

      importExcelFile(batch);

      ProcessMatchingRules(true, true);
      // Marks the sequences as saved so the next AssignReferencesNew subtracts this import's
      // per-date counts.
      referenceSaved = true;
    }

    private void btnAbout_Click(object sender, EventArgs e)
    {
      AboutDialog about = new AboutDialog(this, false)
      {
        lblSettingsPath = { Text = Util.SettingsPath },
        StartPosition = FormStartPosition.Manual
      };

      about.Show(this);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Copies the focused cell's value to every row below it. If the focused column is Reference
    /// and the value ends in digits, the rows below get an incrementing counter instead: "INV0099"
    /// gives template "INV", seed 99 and padding 4, so the next rows get INV0100, INV0101 and so
    /// on.
    /// </summary>
    private void fillToolStripMenuItem_Click(object sender, EventArgs e)
    {
      var updating = false;
      try
      {
        bool counter = false;
        string template = string.Empty;
        int seed = 0;
        int padding = 0;

        vwStatement.BeginUpdate();
        updating = true;
        vwStatement.PostEditor();

        StatementDataSet.StatementRow tran = (StatementDataSet.StatementRow)vwStatement.GetDataRow(vwStatement.FocusedRowHandle);
        object current = vwStatement.GetRowCellValue(vwStatement.FocusedRowHandle, vwStatement.FocusedColumn);

        if (vwStatement.FocusedColumn == colReference1)
        {
          var match = System.Text.RegularExpressions.Regex.Match(current.ToString(), @"\d+$");

          if (match.Success)
          {
            template = current.ToString().Substring(0, match.Index);
            seed = Convert.ToInt32(match.Groups[0].Value);
            padding = match.Length;
            counter = true;
          }
        }

        var matched = new List<DataRowView>();
        var overwrite = new List<DataRowView>();
        var targetColumn = statementDataSet.Statement.Columns[vwStatement.FocusedColumn.FieldName];

        for (int i = vwStatement.FocusedRowHandle + 1; i < vwStatement.RowCount; ++i)
        {
          object target = vwStatement.GetRowCellValue(i, vwStatement.FocusedColumn);

          // Cells below that already hold a value, including -1, count as values that would be
          // overwritten and trigger the confirmation prompt.
          if (target != DBNull.Value && target != current && (target.ToString().Trim().Length > 0 || target.ToString() == "-1"))
            overwrite.Add((DataRowView)vwStatement.GetRow(i));

          matched.Add((DataRowView)vwStatement.GetRow(i));
        }

        // Updating ends before the prompt so the grid is not frozen while the dialog is open.
        vwStatement.EndUpdate();
        updating = false;

        if (overwrite.Count > 0 && !promptOverwrite(vwStatement.FocusedColumn.ToString()))
        {
          foreach (DataRowView row in overwrite)
            matched.Remove(row);
        }

        foreach (DataRowView row in matched)
        {
          if (counter)
            row.Row.SetField(targetColumn, template + (++seed).ToString("D" + padding.ToString()));
          else
          {
            if (vwStatement.FocusedColumn == colAccount1)
              row.Row.SetField(statementDataSet.Statement.Columns[colModule1.FieldName], tran.Module);

            row.Row.SetField(targetColumn, current);
          }
        }
      }
      catch (UserAbortException)
      {
      }
      catch (Exception ex)
      {
        // EndUpdate is only needed if the failure happened before it was called above. A
        // UserAbortException from Cancel ends the fill silently with no rows changed.
        if (updating) vwStatement.EndUpdate();
        MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Returns true for Yes and false for No, which keeps existing values. Cancel throws
    /// UserAbortException so the caller aborts the whole operation.
    /// </summary>
    private bool promptOverwrite(string entity)
    {
      DialogResult result = MessageBox.Show(string.Format("Would you like to overwrite existing {0}(s)?", entity), 
        "Confirm Replace", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

      if (result == DialogResult.Cancel) throw new UserAbortException("User cancelled.");

      return result == DialogResult.Yes;
    }

    private void clearSelectedValuesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(string.Format("You are about to erase all {0} values for the selected rows.  Continue?", 
        vwStatement.FocusedColumn.ToString()),
        "Confirm Clear", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        var selectedRows = new List<DataRowView>();

        foreach (int selectedRow in vwStatement.GetSelectedRows())
          selectedRows.Add((DataRowView)vwStatement.GetRow(selectedRow));

        var targetColumn = statementDataSet.Statement.Columns[vwStatement.FocusedColumn.FieldName];

        foreach (DataRowView row in selectedRows)
        {
          // Integer columns are cleared to -1 and other columns to an empty string.
          if (vwStatement.FocusedColumn.ColumnType == typeof(int))
            row.Row.SetField(targetColumn, -1);
          else
            row.Row.SetField(targetColumn, string.Empty);
        }
      }
    }

    private void toolStripButton3_Click_1(object sender, EventArgs e)
    {
      Util.QueryAccounts();
    }

    private void addMappingToolStripMenuItem_Click(object sender, EventArgs e)
    {
      manageRules(true);
    }

    private void splitTransactionToolStripMenuItem_Click(object sender, EventArgs e)
    {
      splitTransaction();
    }

    private void moveToToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Moves the row to the other batch and carries the amount across with its sign flipped. A
      // batch 1 row with Credit 50 becomes batch 2 with Debit -50 and Credit 0. Module and account
      // are cleared for any batch value.
      StatementDataSet.StatementRow row = (StatementDataSet.StatementRow)vwStatement.GetDataRow(vwStatement.FocusedRowHandle);

      if (row.Batch == 1)
      {
        row.Debit = -row.Credit;
        row.Credit = 0;
        row.Batch = 2;
      }
      else if (row.Batch == 2)
      {
        row.Credit = -row.Debit;
        row.Debit = 0;
        row.Batch = 1;
      }

      row.Module = 0;
      row.Account = string.Empty;
    }

    private void deleteRowToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Confirmation is only asked when more than one row is selected, so a single row is deleted
      // at once.
      if (vwStatement.SelectedRowsCount > 1 && MessageBox.Show(
        string.Format("You are about to delete the selected {0} rows. Continue?", vwStatement.SelectedRowsCount), "Confirm Delete",
        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
      {
        return;
      }

      vwStatement.DeleteSelectedRows();
    }
  }
}
