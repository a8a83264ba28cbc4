/*
 * Tests the inventory listing and the delete-list window by driving them as a user would: each
 * test opens a window through Run and acts on it in a When callback once the form of that type is
 * shown. The listing test reads the grid's DataTable and checks the quantity on hand for each item
 * and store. The three delete-list tests build the same five-item usage set with Usage and call
 * ShowInventoryDeleteList with a cut-off date, a year-end and the replacement code FLOUR. They
 * then tick rows, press ribbon buttons or change the date, and check the returned flag and the
 * selection left on the usage object. Private handlers and buttons are reached by name through
 * Field and Call.
 */
using System;
using System.Data;
using System.Linq;
using DevExpress.XtraBars;
using Sage.Pastel.Partner.Shared;
using Xunit;
using static Sage.Pastel.Partner.Accounting.Tests.Host;

namespace Sage.Pastel.Partner.Accounting.Tests
{
    public class InventoryTests
    {
        [Fact]
        public void The_listing_shows_each_items_quantity_on_hand_per_store()
        {
            PastelDatabaseConnection db = Seeded();
            var inventory = new Inventory { DatabaseConnection = db };
            DataTable rows = null;
            // The callback copies the grid's data source before closing the form, so rows still
            // holds the listing after Run returns; the cast expects the SearchEdit to be bound to
            // a DataTable.
            Run(() => inventory.ShowInventoryListing(),
                When<SearchEdit>(f => { rows = (DataTable)f.grdSelection.DataSource; f.Close(); }));

            // Opening + bought - sold + adjusted + the unposted batch: BREAD in 001 is 10 + 25 - 15 - 1 + 2.
            Assert.Equal(new[] { "BREAD 001 21", "BREAD 002 6", "DRILL 001 2", "FLOUR 001 27" },
                rows.Rows.Cast<DataRow>().Select(r => r["ItemCode"] + " " + r["StoreCode"].ToString().Trim() + " " + Convert.ToDecimal(r["OnHand"]).ToString("0")));
            // Row 0 is BREAD in store 001 by the order asserted above, so its supplier description
            // is read from that row.
            Assert.Equal("Milling Co", rows.Rows[0]["SupplierDesc"].ToString().Trim());
            // Row 3 is FLOUR in store 001, the row expected to carry a sales-order quantity of 5.
            Assert.Equal(5m, Convert.ToDecimal(rows.Rows[3]["SalesOrderQty"]));
        }

        /// <summary>
        /// Builds the usage set the delete-list tests share: BREAD has stock and is left
        /// undeletable, DRILL has history, OLDBUN sits in an open batch, and LATE was last used
        /// after the cut-off date the tests pass.
        /// </summary>
        private static InventoryUsage Usage()
        {
            var usage = new InventoryUsage();
            // Every key and value of the program's usage literals is copied in before any items
            // are added.
            foreach (var l in global::PartnerAccounting.Program.UsageLiterals) usage.SetLiteral(l.Key, l.Value);
            usage.AddInventoryUsageItem(new InventoryUsageT { ItemCode = "BREAD", Description = "White bread", LastTransDate = new DateTime(2019, 1, 1), TotalOnHand = 12 });
            usage.AddInventoryUsageItem(new InventoryUsageT { ItemCode = "DRILL", Description = "Drill hire", LastTransDate = new DateTime(2020, 5, 1), History = true, Deletable = true });
            usage.AddInventoryUsageItem(new InventoryUsageT { ItemCode = "FLOUR", Description = "Cake flour", LastTransDate = new DateTime(2019, 2, 1), Deletable = true });
            usage.AddInventoryUsageItem(new InventoryUsageT { ItemCode = "OLDBUN", Description = "Old buns", LastTransDate = new DateTime(2018, 7, 1), OpenBatch = true, Deletable = true });
            usage.AddInventoryUsageItem(new InventoryUsageT { ItemCode = "LATE", Description = "Late item", LastTransDate = new DateTime(2021, 3, 1), Deletable = true });
            return usage;
        }

        [Fact]
        public void The_delete_list_shows_the_deletable_items_and_returns_the_chosen_ones()
        {
            InventoryUsage usage = Usage();
            bool chosen = false;
            Run(() => chosen = usage.ShowInventoryDeleteList(new DateTime(2021, 1, 1), new DateTime(2021, 12, 31), "FLOUR"),
                When<InventorySelectionForm>(f =>
                {
                    // Nothing on hand, in an open batch or snapshot, and last used before the date.
                    Assert.Equal(new[] { "DRILL", "FLOUR" }, Enumerable.Range(0, f.vwItems.RowCount).Select(h => f.vwItems.GetRowCellValue(h, "ItemCode")));
                    // Row 0 is DRILL, the first of the two listed rows; ticking it and accepting
                    // should leave DRILL as the only chosen item.
                    f.vwItems.SetRowCellValue(0, "Selected", true);
                    Field<BarItem>(f, "btnAccept").PerformClick();
                }));

            // Accept makes ShowInventoryDeleteList return true, and SelectedItemCount reflects the
            // single tick.
            Assert.True(chosen);
            Assert.Equal(1, usage.SelectedItemCount);
            // SelectedItems is a recordset, so it is moved to its first record before its fields
            // are read.
            usage.SelectedItems.MoveFirst();
            Assert.Equal("DRILL", usage.SelectedItems.Fields["ItemCode"].Value);
            Assert.Equal("Drill hire", usage.SelectedItems.Fields["Description"].Value);
        }

        /// <summary>What the list's check says to ticking a row: its error, or null when it may be ticked.</summary>
        private static string Tick(InventorySelectionForm form, int rowHandle)
        {
            // The validating handler judges the focused row and column, so both are set before it
            // is raised.
            form.vwItems.FocusedRowHandle = rowHandle;
            form.vwItems.FocusedColumn = form.vwItems.Columns["Selected"];
            // The proposed editor value is true, the same as a user ticking the box; the handler
            // refuses it by clearing Valid and filling ErrorText.
            var e = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(true);
            Call(form, "vwItems_ValidatingEditor", form.vwItems, e);
            return e.Valid ? null : e.ErrorText;
        }

        [Fact]
        public void Select_Highlighted_over_grouped_rows_ticks_the_deletable_items_but_not_the_replacement()
        {
            InventoryUsage usage = Usage();
            bool chosen = false;
            Run(() => chosen = usage.ShowInventoryDeleteList(new DateTime(2021, 1, 1), new DateTime(2021, 12, 31), "FLOUR"),
                When<InventorySelectionForm>(f =>
                {
                    // Grouped, all highlighted: the group rows too.
                    f.vwItems.Columns["History"].Group();
                    f.vwItems.ExpandAllGroups();
                    f.vwItems.SelectAll();
                    // With group rows among the highlighted ones, Select Highlighted must skip
                    // them, tick DRILL and leave the replacement FLOUR unticked.
                    Field<BarItem>(f, "btnSelectHighlighted").PerformClick();
                    f.vwItems.ClearGrouping();
                    Field<BarItem>(f, "btnAccept").PerformClick();
                }));

            Assert.True(chosen);
            usage.SelectedItems.MoveFirst();
            // Count and code are joined so one assertion checks both: one item, and that item is
            // DRILL.
            Assert.Equal("1 DRILL", usage.SelectedItemCount + " " + usage.SelectedItems.Fields["ItemCode"].Value);
        }

        [Fact]
        public void An_item_still_in_use_or_the_replacement_cannot_be_ticked_and_a_date_in_this_year_is_refused()
        {
            InventoryUsage usage = Usage();
            // Starts true so that the false result asserted below can only come from closing the
            // window.
            bool chosen = true;
            Run(() => chosen = usage.ShowInventoryDeleteList(new DateTime(2021, 1, 1), new DateTime(2021, 12, 31), "FLOUR"),
                When<InventorySelectionForm>(f =>
                {
                    // All Items lifts the deletable filter, so all five usage items are listed in
                    // the order they were added: BREAD is row 0, DRILL row 1, FLOUR row 2.
                    Field<BarItem>(f, "btnAllItems").PerformClick();
                    Assert.Equal(5, f.vwItems.RowCount);
                    // BREAD is not deletable; FLOUR is the replacement item; DRILL may go.
                    Assert.Equal(f.Literals[27], Tick(f, 0));
                    Assert.Equal(f.Literals[28], Tick(f, 2));
                    Assert.Null(Tick(f, 1));
                    // A date past the year-end passed to ShowInventoryDeleteList brings up a
                    // message that Answer closes with OK; the next callback then finds the picker
                    // back on the cut-off date.
                    Field<DevExpress.XtraBars.BarEditItem>(f, "dtPicker").EditValue = new DateTime(2022, 6, 1);
                }),
                Answer("before the current financial year", System.Windows.Forms.DialogResult.OK),
                When<InventorySelectionForm>(f =>
                {
                    Assert.Equal(new DateTime(2021, 1, 1), Field<DevExpress.XtraBars.BarEditItem>(f, "dtPicker").EditValue);
                    Field<BarItem>(f, "btnClose").PerformClick();
                }));

            // Closing without Accept returns false and leaves no item selected.
            Assert.False(chosen);
            Assert.Equal(0, usage.SelectedItemCount);
        }
    }
}
