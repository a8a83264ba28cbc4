/*
 * Drives the recurring-invoice windows end to end. Each test seeds the company database, builds a
 * RecurringInvoices object through the program's factory, and opens a window through Run. It then
 * scripts the user with When callbacks on forms and Answer replies to message boxes, in the order
 * they are listed. After the window closes, the tests read the contract, schedule-template and
 * invoice-header tables to check what generating, schedule editing, linking, referencing and
 * renumbering wrote. Click fires a ribbon item directly, while Press goes through the ribbon's
 * tool strip; ClickGroupOf and the DataGridView lookups find grid rows by the text of their first
 * cell. The last tests call private date and numbering helpers directly by name.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using Sage.Pastel.Partner.Shared;
using Xunit;
using static Sage.Pastel.Partner.Accounting.Tests.Host;

namespace Sage.Pastel.Partner.Accounting.Tests
{
    public class RecurringInvoicesTests
    {
        /// <summary>
        /// Fires the bar item's own click; Press is used instead where the click has to come
        /// through the ribbon.
        /// </summary>
        private static void Click(Form form, string button) { Field<BarItem>(form, button).PerformClick(); }

        /// <summary>Presses the button on the form's ribbon, as the user does, the focus staying where it is.</summary>
        private static void Press(Form form, string button)
        {
            // The ribbon is read as a ToolStrip, and the strip item whose Tag is this bar item is
            // clicked; Single throws if no strip item carries that tag or if more than one does.
            BarItem item = Field<BarItem>(form, button);
            ((ToolStrip)Field<DevExpress.XtraBars.Ribbon.RibbonControl>(form, "ribbonControl1")).Items.Cast<ToolStripItem>().Single(b => b.Tag == item).PerformClick();
        }

        private static DataRow Contract(PastelDatabaseConnection db, string custCode)
        {
            // Returns the customer's first contract row; Rows[0] throws when the customer has
            // none, so it is only called for customers that have a contract.
            return db.FillNewDataTable("Select * From CustomerContracts Where CustCode = '" + custCode + "'").Rows[0];
        }

        [Fact]
        public void Generating_writes_the_due_invoices_moves_their_contracts_on_and_lists_the_contract_in_error()
        {
            PastelDatabaseConnection db = Seeded();
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            bool generated = false;
            DataTable errors = null;
            Run(() => generated = recurring.ShowGenerateContractInvoices(),
                When<GenerateInvoicesForm>(f =>
                {
                    // The contracts due first (today) are ticked, in a column of tick boxes; DUN001's is due next month.
                    DataTable due = (DataTable)Field<DevExpress.XtraGrid.GridControl>(f, "grdContracts").DataSource;
                    Assert.Equal(typeof(bool), due.Columns["Selected"].DataType);
                    // Select with Selected <> 0 keeps the ticked rows, and sorting the codes makes
                    // the check independent of the grid's row order.
                    Assert.Equal(new[] { "ACK001", "CAP001", "CAP002" }, due.Select("Selected <> 0").Select(r => r["CustCode"].ToString()).OrderBy(c => c));
                    // Save starts the sequence the entries below answer: confirm creating,
                    // acknowledge two invoices made from three ticked contracts, read the error
                    // list, then keep the invoices.
                    Click(f, "btnSave");
                }),
                Answer("Create the invoices", DialogResult.Yes),
                Answer("2 invoice(s) created", DialogResult.OK),
                When<SelectionForm>(f => { errors = (DataTable)f.grdLookup.DataSource; f.Close(); }),
                Answer("Keep the 2 invoice(s)", DialogResult.Yes));

            Assert.True(generated);
            // CAP002's customer is blocked: its contract is listed, not invoiced.
            Assert.Equal("CAP002", errors.Rows.Cast<DataRow>().Single()["Code"]);
            // Temporary invoices are written under UserId 1 and numbered from 01$00000 upward in
            // the order they are made.
            DataTable invoices = db.FillNewDataTable("Select DocumentNumber, CustomerCode, OrderNumber, SalesmanCode From HistoryHeader Where UserId = 1 ORDER BY DocumentNumber");
            // Blank values are dropped before joining, so CAP001's invoice without a salesman
            // reads just "Tools", while ACK001's carries the order number Bread and the salesman
            // JB.
            Assert.Equal(new[] { "01$00000 ACK001 Bread JB", "01$00001 CAP001 Tools" },
                invoices.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => v.ToString().Trim()).Where(v => v != ""))));
            Assert.Equal(1, db.RecordCount("Select * From HistoryLines Where UserId = 1 And DocumentNumber = '01$00000'"));

            // Monthly on the same day, one invoice fewer; weekly and perpetual stays at 0 left.
            DataRow bread = Contract(db, "ACK001"), tools = Contract(db, "CAP001"), tours = Contract(db, "CAP002");
            Assert.Equal(DateTime.Today.AddMonths(1), bread["NextDate"]);
            // ACK001's contract has 3 invoices left before the run, as the rollback test shows, so
            // one invoice leaves 2.
            Assert.Equal(2, Convert.ToInt32(bread["InvoicesLeft"]));
            Assert.Equal("01$00000", bread["LastInvoice"].ToString().Trim());
            Assert.Equal(DateTime.Today.AddDays(7), tools["NextDate"]);
            Assert.Equal(0, Convert.ToInt32(tools["InvoicesLeft"]));
            // CAP002 went to the error list, so its contract keeps today's date and all 12 of its
            // remaining invoices.
            Assert.Equal(DateTime.Today, tours["NextDate"]);
            Assert.Equal(12, Convert.ToInt32(tours["InvoicesLeft"]));

            // Deleting the temporary invoices leaves the recurring invoices.
            recurring.DeleteTempRecurringInvoices(1);
            // Only the user-1 headers go; the three template invoices under other user ids remain.
            Assert.Equal(0, db.RecordCount("Select * From HistoryHeader Where UserId = 1"));
            Assert.Equal(3, db.RecordCount("Select * From HistoryHeader"));
        }

        [Fact]
        public void Select_Highlighted_works_at_once_and_a_forced_sales_code_lists_a_contract_without_one_and_takes_the_customers()
        {
            PastelDatabaseConnection db = Seeded();
            // Sets up the forced-code rule: the flag is switched on, ACK001's contract is blanked
            // so its customer's code has to fill it, and CAP002's contract is given the code OLD.
            db.ExecuteNonQuery("UPDATE InventoryParameters SET ForceSalesCode03 = 1");
            db.ExecuteNonQuery("UPDATE CustomerContracts SET SalesCode = '' WHERE CustCode = 'ACK001'");
            db.ExecuteNonQuery("UPDATE CustomerContracts SET SalesCode = 'OLD' WHERE CustCode = 'CAP002'");
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            DataTable errors = null;
            // Only one invoice comes out of this run, from ACK001; both CAP contracts end up in
            // the error list.
            Run(() => recurring.ShowGenerateContractInvoices(),
                // The window opens with a contract highlighted, not its group.
                When<GenerateInvoicesForm>(f => { Click(f, "btnSelectHighlighted"); Click(f, "btnSave"); }),
                Answer("Create the invoices", DialogResult.Yes),
                Answer("1 invoice(s) created", DialogResult.OK),
                When<SelectionForm>(f => { errors = (DataTable)f.grdLookup.DataSource; f.Close(); }),
                Answer("Keep the 1 invoice(s)", DialogResult.Yes));

            // CAP001 has no sales code, from its contract or its customer; CAP002's customer and its sales
            // code OLD are blocked; ACK001's invoice has its customer's.
            Assert.Equal(new[] { "CAP001", "CAP002", "CAP002" }, errors.Rows.Cast<DataRow>().Select(r => r["Code"].ToString()).OrderBy(c => c));
            // Single proves that exactly one header was written for user 1, and it carries JB
            // taken from the customer.
            Assert.Equal("ACK001 JB", string.Join(" ", db.FillNewDataTable("Select CustomerCode, SalesmanCode From HistoryHeader Where UserId = 1").Rows.Cast<DataRow>().Single().ItemArray.Select(v => v.ToString().Trim())));
        }

        /// <summary>Clicks the group row of the kind given (its text's start) that holds the customer's contract, as the user does.</summary>
        private static void ClickGroupOf(Form form, string group, string custCode)
        {
            // The grid is read through the DataGridView it hosts; text returns a row's first cell
            // trimmed, or an empty string when the cell is null.
            DataGridView g = Field<DevExpress.XtraGrid.GridControl>(form, "grdContracts").Controls.OfType<DataGridView>().Single();
            Func<DataGridViewRow, string> text = r => r.Cells[0].Value?.ToString().Trim() ?? "";
            // Finds the customer's data row first, so that the group header can be searched for
            // above it.
            int data = g.Rows.Cast<DataGridViewRow>().First(r => text(r) == custCode).Index;
            // Of the rows above the customer, the last one whose text starts with the prefix is
            // its nearest enclosing group of that kind; its first cell is clicked.
            ClickCell(g, 0, g.Rows.Cast<DataGridViewRow>().Take(data).Last(r => text(r).StartsWith(group)).Index);
        }

        [Fact]
        public void Select_and_Deselect_Highlighted_on_a_group_row_tick_and_untick_that_groups_contracts()
        {
            PastelDatabaseConnection db = Seeded();
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            string[] ticked = null;
            Run(() => recurring.ShowGenerateContractInvoices(),
                When<GenerateInvoicesForm>(f =>
                {
                    // Grouped by status, next date and schedule. DUN001 (due next month) is not ticked;
                    // CAP001 alone is on the weekly schedule.
                    ClickGroupOf(f, "- Next", "DUN001");
                    // Ticking the next-date group adds DUN001 to the three contracts already
                    // ticked.
                    Click(f, "btnSelectHighlighted");
                    ClickGroupOf(f, "- Sch", "CAP001");
                    // Unticking CAP001's schedule group clears only CAP001, leaving ACK001, CAP002
                    // and DUN001 ticked.
                    Click(f, "btnDeselectHighlighted");
                    DataTable due = (DataTable)Field<DevExpress.XtraGrid.GridControl>(f, "grdContracts").DataSource;
                    ticked = due.Rows.Cast<DataRow>().Where(r => Convert.ToBoolean(r["Selected"])).Select(r => r["CustCode"].ToString().Trim()).OrderBy(c => c).ToArray();
                    f.Close();
                }));

            Assert.Equal(new[] { "ACK001", "CAP002", "DUN001" }, ticked);
        }

        [Fact]
        public void Cancelling_the_kept_invoices_rolls_the_contracts_back()
        {
            PastelDatabaseConnection db = Seeded();
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            // Starts true so that the false result can only come from answering No.
            bool generated = true;
            Run(() => generated = recurring.ShowGenerateContractInvoices(),
                When<GenerateInvoicesForm>(f => Click(f, "btnSave")),
                Answer("Create the invoices", DialogResult.Yes),
                Answer("2 invoice(s) created", DialogResult.OK),
                When<SelectionForm>(f => f.Close()),
                Answer("Keep the 2 invoice(s)", DialogResult.No));

            Assert.False(generated);
            // Answering No deletes the temporary invoices and restores each contract: ACK001 goes
            // back to today's date, 3 invoices left and status 0.
            Assert.Equal(0, db.RecordCount("Select * From HistoryHeader Where UserId = 1"));
            DataRow bread = Contract(db, "ACK001");
            Assert.Equal(DateTime.Today, bread["NextDate"]);
            Assert.Equal(3, Convert.ToInt32(bread["InvoicesLeft"]));
            Assert.Equal(0, Convert.ToInt32(bread["Status"]));
        }

        [Fact]
        public void A_schedule_in_use_cannot_be_deleted_and_an_unused_one_is()
        {
            PastelDatabaseConnection db = Seeded();
            // Adds a fourth schedule, Id 4, that no contract uses, so it can be deleted while the
            // one in row 0 cannot.
            db.ExecuteNonQuery("INSERT INTO ContractTemplates (Id, Description, Invoice, `Interval`, Recur, BillDay, RecurMax) VALUES (4, 'Spare', 'REC003', 2, 1, 1, 0)");
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            Run(() => recurring.ShowEditInvoiceSchedulesForm(),
                When<SearchEdit>(f => { f.vwSelection.FocusedRowHandle = 0; Click(f, "_delete"); }),
                Answer("Delete this schedule", DialogResult.Yes),
                Answer("used by customers", DialogResult.OK),
                When<SearchEdit>(f =>
                {
                    Assert.Equal(4, f.vwSelection.DataRowCount);
                    // Row 3 is the spare schedule; once it is deleted the list drops to three and
                    // the table keeps Ids 1 to 3.
                    f.vwSelection.FocusedRowHandle = 3;
                    Click(f, "_delete");
                }),
                Answer("Delete this schedule", DialogResult.Yes),
                When<SearchEdit>(f => { Assert.Equal(3, f.vwSelection.DataRowCount); f.Close(); }));

            Assert.Equal(new[] { 1, 2, 3 }, db.FillNewDataTable("Select Id From ContractTemplates ORDER BY Id").Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])));
        }

        [Fact]
        public void A_weekly_schedule_keeps_the_day_chosen()
        {
            PastelDatabaseConnection db = Seeded();
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            Run(() => recurring.ShowEditInvoiceSchedulesForm(),
                When<SearchEdit>(f => { f.vwSelection.FocusedRowHandle = 1; Click(f, "_edit"); }),
                When("TemplateEditDialog", f =>
                {
                    // Friday in the week-day list; the hidden month-day list still shows the old day.
                    var day = Field<LookUpEdit>(f, "lueWeekDay");
                    day.Focus();
                    // Index 5 is stored as BillDay 5 on schedule 2, the row opened above, and not
                    // the day the hidden month-day list still shows.
                    day.ItemIndex = 5;
                    // Press keeps the focus in the week-day list, so the save has to pick up the
                    // value while that editor is still active.
                    Press(f, "btnSaveAndClose");
                }),
                When<SearchEdit>(f => f.Close()));

            Assert.Equal(5, Convert.ToInt32(db.FillNewDataTable("Select BillDay From ContractTemplates Where Id = 2").Rows[0][0]));
        }

        [Fact]
        public void A_contract_is_saved_with_the_schedule_chosen_just_before_Save()
        {
            PastelDatabaseConnection db = Seeded();
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            Run(() => recurring.ShowEditCustomerScheduledInvoicesForm("ACK001"),
                When<SearchEdit>(f => Click(f, "_new")),
                When("ContractEditDialog", f =>
                {
                    var template = Field<GridLookUpEdit>(f, "lueTemplate");
                    template.Focus();
                    // EditValue 3 is schedule Id 3, and the assertion below expects the new
                    // contract to be stored with TemplateId 3.
                    template.EditValue = 3;
                    Press(f, "btnSaveAndClose");
                }),
                When<SearchEdit>(f => f.Close()));

            Assert.Equal(1, db.RecordCount("Select * From CustomerContracts Where CustCode = 'ACK001' And TemplateId = 3"));
        }

        [Fact]
        public void A_customer_is_added_to_a_schedule_and_a_next_date_off_the_bill_day_is_refused()
        {
            PastelDatabaseConnection db = Seeded();
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            // The accepted next date is one month from today; the later attempt one day past it is
            // refused.
            DateTime next = DateTime.Today.AddMonths(1);
            Run(() => recurring.ShowEditCustomerScheduledInvoicesForm("ACK001"),
                When<SearchEdit>(f => Click(f, "_new")),
                When("ContractEditDialog", f =>
                {
                    Assert.Equal("Acker Bakery", Field<TextEdit>(f, "txtCustDesc").Text);
                    var template = Field<GridLookUpEdit>(f, "lueTemplate");
                    Enter(template, () => template.EditValue = 3);
                    var reference = Field<TextEdit>(f, "txtReference");
                    Enter(reference, () => reference.Text = "RENT");
                    Click(f, "btnSaveAndClose");
                }),
                When<SearchEdit>(f =>
                {
                    // The new contract is listed after the existing one, so row 0 is the older
                    // Monthly bread contract that is then edited.
                    Assert.Equal(new[] { "Monthly bread", "Board rental" }, Enumerable.Range(0, 2).Select(h => f.vwSelection.GetRowCellValue(h, "Description")));
                    f.vwSelection.FocusedRowHandle = 0;
                    Click(f, "_edit");
                }),
                When("ContractEditDialog", f =>
                {
                    var date = Field<DateEdit>(f, "dtNextInvoiceDate");
                    // The date one day later is refused: the error provider holds an error and the
                    // dialog stays open for the second try.
                    Enter(date, () => date.DateTime = next.AddDays(1));
                    Click(f, "btnSaveAndClose");
                    Assert.True(Field<DXErrorProvider>(f, "dxErrorProvider1").HasErrors);
                    Enter(date, () => date.DateTime = next);
                    Click(f, "btnSaveAndClose");
                }),
                When<SearchEdit>(f => f.Close()));

            DataTable contracts = db.FillNewDataTable("Select TemplateId, NextDate, Reference, InvoicesLeft From CustomerContracts Where CustCode = 'ACK001' ORDER BY TemplateId");
            Assert.Equal(next, contracts.Rows[0]["NextDate"]);
            // The new contract takes schedule 3, a next date on day 1, the reference RENT and 6
            // invoices left, the same values that linking gives BLU001 further down.
            Assert.Equal("3 1 RENT 6", string.Join(" ", contracts.Rows[1]["TemplateId"], ((DateTime)contracts.Rows[1]["NextDate"]).Day,
                contracts.Rows[1]["Reference"].ToString().Trim(), contracts.Rows[1]["InvoicesLeft"]));
        }

        [Fact]
        public void Removing_a_scheduled_invoice_names_its_customer_and_deletes_the_contract()
        {
            PastelDatabaseConnection db = Seeded();
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            // Four contracts are listed, and row 3 is DUN001's.
            Run(() => recurring.EditScheduledInvoices(false, 1000),
                When<SearchEdit>(f => { f.vwSelection.FocusedRowHandle = 3; Click(f, "_delete"); }),
                Answer("Delete the scheduled invoice of 'DUN001 Dune Surf Shop'", DialogResult.Yes),
                When<SearchEdit>(f => { Assert.Equal(3, f.vwSelection.DataRowCount); f.Close(); }));

            Assert.Equal(0, db.RecordCount("Select * From CustomerContracts Where CustCode = 'DUN001'"));
            // Only DUN001's contract goes; the other three stay.
            Assert.Equal(3, db.RecordCount("Select * From CustomerContracts"));
        }

        [Fact]
        public void Linking_customers_to_a_schedule_adds_their_contracts_and_skips_those_already_on_it()
        {
            PastelDatabaseConnection db = Seeded();
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            // The first Save has a schedule chosen but no customers ticked, so it is refused and
            // the form stays open for the second callback.
            Run(() => recurring.ShowLinkUnlinkScheduledInvoicesForm(0),
                When<LinkUnlinkScheduledInvoicesForm>(f => { Field<GridLookUpEdit>(f, "lueTemplate").EditValue = 3; Click(f, "btnSave"); }),
                Answer("No customers are selected", DialogResult.OK),
                When<LinkUnlinkScheduledInvoicesForm>(f =>
                {
                    foreach (DataRow r in ((DataTable)f.CustomerSelectionGrid.DataSource).Rows)
                        r["Selected"] = r["CustomerCode"].ToString() == "BLU001" || r["CustomerCode"].ToString() == "DUN001";
                    Field<TextEdit>(f, "txtReference").Text = "RENT";
                    Click(f, "btnSave");
                }),
                Answer("Add 2 customer(s) to 'Board rental'?", DialogResult.Yes),
                Answer("1 customer(s) already on the schedule were skipped", DialogResult.OK),
                When<LinkUnlinkScheduledInvoicesForm>(f => f.Close()));

            DataRow blue = Contract(db, "BLU001");
            Assert.Equal("3 1 RENT 6", string.Join(" ", blue["TemplateId"], ((DateTime)blue["NextDate"]).Day, blue["Reference"].ToString().Trim(), blue["InvoicesLeft"]));
            // DUN001 still has just its one contract, so the skip added no second one.
            Assert.Equal(1, db.RecordCount("Select * From CustomerContracts Where CustCode = 'DUN001'"));
        }

        [Fact]
        public void The_reference_window_gives_the_highlighted_contracts_their_references_which_the_invoices_carry()
        {
            PastelDatabaseConnection db = Seeded();
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            Run(() => recurring.ShowGenerateContractInvoices(),
                When<GenerateInvoicesForm>(f => { Field<GridView>(f, "vwContracts").ClearSelection(); Click(f, "btnRef"); }),
                Answer("Highlight the contracts first", DialogResult.OK),
                When<GenerateInvoicesForm>(f =>
                {
                    GridView view = Field<GridView>(f, "vwContracts");
                    DataTable due = (DataTable)Field<DevExpress.XtraGrid.GridControl>(f, "grdContracts").DataSource;
                    foreach (string code in new[] { "ACK001", "CAP002" })
                        view.SelectRow(view.GetRowHandle(due.Rows.IndexOf(due.Select("CustCode = '" + code + "'")[0])));
                    Click(f, "btnRef");
                }),
                When<ReferenceForm>(f =>
                {
                    Field<TextEdit>(f, "txtInput").Text = "DEC01";
                    // Incremental references hand out DEC01 and DEC02 in turn over the highlighted
                    // contracts, ACK001 first.
                    Field<CheckEdit>(f, "chkIncremental").Checked = true;
                    Field<Button>(f, "btnOK").PerformClick();
                }),
                When<GenerateInvoicesForm>(f => Click(f, "btnSave")),
                Answer("Create the invoices", DialogResult.Yes),
                Answer("2 invoice(s) created", DialogResult.OK),
                When<SelectionForm>(f => f.Close()),
                Answer("Keep the 2 invoice(s)", DialogResult.Yes));

            // CAP002 is blocked and gets no invoice, but its contract keeps the reference DEC02.
            Assert.Equal("DEC02", Contract(db, "CAP002")["Reference"].ToString().Trim());
            // ACK001's invoice 01$00000 carries DEC01 as its order number.
            Assert.Equal("DEC01", db.FillNewDataTable("Select OrderNumber From HistoryHeader Where DocumentNumber = '01$00000'").Rows[0][0].ToString().Trim());
        }

        [Fact]
        public void Renumbering_gives_each_duplicate_recurring_invoice_the_next_number()
        {
            PastelDatabaseConnection db = Seeded();
            // Adds two more headers numbered REC002 and REC003 under other users, so two numbers
            // are now duplicated.
            db.ExecuteNonQuery("INSERT INTO HistoryHeader (DocumentType, DocumentNumber, UserId, CustomerCode) VALUES (203, 'REC002', 4, 'BLU001'), (203, 'REC003', 5, 'BLU001')");
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);

            // Returns how many were renumbered: the duplicates become REC004 and REC005, and a
            // second run finds none to change.
            Assert.Equal(2, recurring.RenumberDuplicateRecurringInvoiceNumbers());
            Assert.Equal(new[] { "REC001", "REC002", "REC003", "REC004", "REC005" },
                db.FillNewDataTable("Select DocumentNumber From HistoryHeader Where DocumentType = 203 ORDER BY DocumentNumber").Rows.Cast<DataRow>().Select(r => r[0].ToString().Trim()));
            Assert.Equal(0, recurring.RenumberDuplicateRecurringInvoiceNumbers());
        }

        [Fact]
        public void A_click_on_the_tick_box_of_a_contract_already_in_the_batch_leaves_it_clear()
        {
            PastelDatabaseConnection db = Seeded();
            // Status 1 puts DUN001's contract in the batch before the window opens.
            db.ExecuteNonQuery("UPDATE CustomerContracts SET Status = 1 WHERE CustCode = 'DUN001'");
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            object ticked = null;
            Run(() => recurring.ShowGenerateContractInvoices(),
                When<GenerateInvoicesForm>(f =>
                {
                    DataGridView g = Field<DevExpress.XtraGrid.GridControl>(f, "grdContracts").Controls.OfType<DataGridView>().Single();
                    // Finds the grid column bound to Selected through the GridColumn kept in each
                    // DataGridView column's Tag.
                    int column = g.Columns.Cast<DataGridViewColumn>().Single(c => (c.Tag as DevExpress.XtraGrid.Columns.GridColumn)?.FieldName == "Selected").Index;
                    ClickCell(g, column, g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value?.ToString().Trim() == "DUN001").Index);
                    DataTable due = (DataTable)Field<DevExpress.XtraGrid.GridControl>(f, "grdContracts").DataSource;
                    ticked = due.Select("CustCode = 'DUN001'")[0]["Selected"];
                    f.Close();
                }));

            // The click leaves Selected false for the contract already in the batch.
            Assert.False(Convert.ToBoolean(ticked));
        }

        [Fact]
        public void Closing_the_reference_window_by_its_close_box_leaves_the_references()
        {
            PastelDatabaseConnection db = Seeded();
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            Run(() => recurring.ShowGenerateContractInvoices(),
                When<GenerateInvoicesForm>(f =>
                {
                    GridView view = Field<GridView>(f, "vwContracts");
                    DataTable due = (DataTable)Field<DevExpress.XtraGrid.GridControl>(f, "grdContracts").DataSource;
                    view.ClearSelection();
                    view.SelectRow(view.GetRowHandle(due.Rows.IndexOf(due.Select("CustCode = 'ACK001'")[0])));
                    Click(f, "btnRef");
                }),
                When<ReferenceForm>(f => f.Close()),
                When<GenerateInvoicesForm>(f => Click(f, "btnSave")),
                Answer("Create the invoices", DialogResult.Yes),
                Answer("2 invoice(s) created", DialogResult.OK),
                When<SelectionForm>(f => f.Close()),
                Answer("Keep the 2 invoice(s)", DialogResult.Yes));

            // Closing the window by its close box leaves ACK001's reference as Bread, and its
            // invoice still carries it.
            Assert.Equal("Bread", Contract(db, "ACK001")["Reference"].ToString().Trim());
            Assert.Equal("Bread", db.FillNewDataTable("Select OrderNumber From HistoryHeader Where DocumentNumber = '01$00000'").Rows[0][0].ToString().Trim());
        }

        [Fact]
        public void Recurring_invoice_totals_show_the_home_currencys_separators()
        {
            PastelDatabaseConnection db = Seeded();
            db.ExecuteNonQuery("UPDATE HistoryHeader SET FCurrTotal = 1234.5, FCurrTotalTax = 0 WHERE DocumentNumber = 'REC001'");
            RecurringInvoices recurring = global::PartnerAccounting.Program.NewRecurringInvoices(db);
            // With this home-currency format, the 1234.5 set above is displayed as kr 1.234,50: a
            // dot groups the thousands and a comma marks the decimals.
            recurring.HomeCurrencyFormat = ".2 kr,";
            string total = null;
            // Both private methods are called by name: the data object is built with two empty
            // strings and true, then the picker is opened over it.
            Run(() => Call(recurring, "SelectRecurringInvoice", Call(recurring, "NewRecurringInvoicesDataObject", "", "", true)),
                When<SelectionForm>(f => { total = f.vwLookup.GetRowCellDisplayText(f.vwLookup.GetRowHandle(0), "Total"); f.Close(); }));

            Assert.Equal("kr 1.234,50", total);
        }

        [Theory]
        [InlineData(2, 1, 32, "2026-02-28", "2026-03-31")]
        [InlineData(2, 1, 31, "2026-04-30", "2026-05-31")]
        public void The_next_date_moves_on_by_the_interval_and_recurrence(int interval, int recur, int billDay, string from, string next)
        {
            var recurring = new RecurringInvoices();
            // With these inputs the date moves one month. Bill day 32 takes the last day of
            // February to the last day of March, and bill day 31 takes day 30 of April to day 31
            // of May.
            Assert.Equal(DateTime.Parse(next), Call(recurring, "GetNextInvoiceDate", DateTime.Parse(from), interval, recur, billDay));
        }

        [Fact]
        public void Temporary_document_numbers_and_alphanumeric_increments_carry()
        {
            var recurring = new RecurringInvoices();
            // Each result keeps the input's length: RI0099 carries through two nines to RI0100, AZ
            // carries its Z into the A to give BA, and 99, with no room to its left, becomes A0.
            Assert.Equal("RI0100", Call(recurring, "IncrementAlphaNumeric", "RI0099"));
            Assert.Equal("BA", Call(recurring, "IncrementAlphaNumeric", "AZ"));
            Assert.Equal("A0", Call(recurring, "IncrementAlphaNumeric", "99"));
        }
    }
}
