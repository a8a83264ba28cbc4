/*
 * Drives the search component end to end: the search window on a seeded database, paging and
 * filtering of rows, the settings window and the files it saves, and the select and filter text
 * built from the criteria. Each test instance makes its own temporary folder the current
 * directory, because the criteria and grid layout files are written and checked there by relative
 * name. Window tests run inside OnUiThread. Each WhenShown handler acts on its form while
 * ShowSearchForm is still open, so what ShowSearchForm returns follows from the buttons the
 * handler clicks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static Sage.Pastel.Partner.Shared.Tests.CompanyDatabase;

namespace Sage.Pastel.Partner.Shared.Tests
{
    public class SearchTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance, so runs never read each other's saved settings.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "PartnerSearch.Tests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can put the process-wide current directory back.
        /// </summary>
        private readonly string _previous = Environment.CurrentDirectory;

        public SearchTests()
        {
            Directory.CreateDirectory(_folder);
            Environment.CurrentDirectory = _folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _previous;
            // A failed delete is ignored so clean-up cannot fail the test.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        /// <summary>The customer search as the host sets it up: four rows at first, key and order by code.</summary>
        private static Search CustomerSearch(PastelDatabaseConnection db)
        {
            // UserId 1 and SearchType 1 give the saved file names SearchCriteria01.001 and
            // SearchGrid01.001 checked below.
            var search = new Search { DatabaseConnection = db, UserId = 1, SearchType = 1 };
            search.Criteria.MasterViewName = "CustomerMaster";
            search.Criteria.DetailViewName = "HistoryHeader";
            search.Criteria.KeyColumnName = "CustomerCode";
            search.Criteria.ForeignKeyColumnName = "CustomerCode";
            search.Criteria.DescriptionColumnName = "CustomerDesc";
            search.Criteria.OrderByClause = "CustomerCode";
            search.Criteria.OrderByColumnName = "CustomerCode";
            search.Criteria.TopN = 4;
            search.Criteria.AllowExport = true;
            // Going by the tests, the first flag shows the column, the third includes it in the
            // text match, and the last marks a number column compared with =. Here Telephone and
            // Balance are shown but not matched against the text.
            search.AddMasterColumn(search.NewSearchColumn("CustomerCode", "Code", true, true, true, false));
            search.AddMasterColumn(search.NewSearchColumn("CustomerDesc", "Name", true, true, true, false));
            search.AddMasterColumn(search.NewSearchColumn("Telephone", "Telephone", true, true, false, false));
            search.AddMasterColumn(search.NewSearchColumn("Balance", "Balance", true, true, false, true));
            search.AddDetailColumn(search.NewSearchColumn("DocumentNumber", "Document", true, false, false, false));
            // The customer code is hidden in the detail grid, which the check on its Visible flag
            // below relies on.
            search.AddDetailColumn(search.NewSearchColumn("CustomerCode", "Customer", false, false, false, false));
            search.AddDetailColumn(search.NewSearchColumn("OrderNumber", "Reference", true, false, false, false));
            return search;
        }

        /// <summary>
        /// Clicks a bar button looked up by its field name on the form.
        /// </summary>
        private static void Click(Form form, string button) { Field<BarItem>(form, button).PerformClick(); }

        [Fact]
        public void Search_window_loads_more_rows_filters_expands_a_master_row_and_returns_the_chosen_row()
        {
            PastelDatabaseConnection db = Seeded();
            Search search = CustomerSearch(db);
            string code = null;
            OnUiThread(() =>
            {
                using (var step = new WhenShown<SearchForm>(form =>
                {
                    GridView view = form.vwLookup;
                    // TopN is 4, so the first query loads four customers.
                    Assert.Equal(4, view.DataRowCount);
                    Assert.Equal("Code", view.Columns["CustomerCode"].Caption);
                    // Two clicks on the Name header sort by it descending; the focused CAP001 alone is highlighted.
                    view.FocusedRowHandle = 2;
                    DataGridView g = form.grdLookup.Controls.OfType<DataGridView>().Single();
                    var header = new DataGridViewCellMouseEventArgs(g.Columns["CustomerDesc"].Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    // OnColumnHeaderMouseClick is protected, so it is called by reflection. The
                    // first click sorts ascending and the second descending.
                    for (int i = 0; i < 2; i++) typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(g, new object[] { header });
                    Assert.Equal(new[] { "CAP001" }, g.Rows.Cast<DataGridViewRow>().Where(r => r.DefaultCellStyle.BackColor == Zalvetix.Colors.LightBlue).Select(r => r.Cells["CustomerCode"].Value.ToString()));
                    // Reaching the last row loads the next rows after the highest code.
                    view.FocusedRowHandle = 3;
                    Assert.Equal(6, view.DataRowCount);
                    // The search text goes to the database with the OK button (the rows still by name, descending).
                    var text = Field<ButtonEdit>(form, "txtSearch");
                    text.Text = "cap";
                    // Buttons[1] is the OK button the comment above refers to.
                    text.PerformClick(text.Properties.Buttons[1]);
                    // Only the two CAP codes match "cap", and the descending name sort set earlier
                    // puts CAP002 first.
                    Assert.Equal(new[] { "CAP002", "CAP001" }, Enumerable.Range(0, view.DataRowCount).Select(h => view.GetDataRow(h)["CustomerCode"].ToString()));
                    // A further letter filters the rows already loaded.
                    text.Text = "cape h";
                    // Both matched columns are lower-cased and the text is wrapped in % on both
                    // sides. Telephone and Balance are absent because they are not matched.
                    Assert.Equal("Lower(CustomerCode) like '%cape h%' OR Lower(CustomerDesc) like '%cape h%'", view.ActiveFilterString);
                    // Only Cape Hardware contains "cape h".
                    Assert.Equal(1, view.DataRowCount);
                    Click(form, "btnExpand");
                    Assert.True(view.GetMasterRowExpanded(0));
                    // Detail view 0 of master row 0 holds that customer's history headers, the
                    // first being REC002.
                    var detail = (GridView)view.GetDetailView(0, 0);
                    Assert.Equal("REC002", detail.GetDataRow(0)["DocumentNumber"].ToString());
                    Assert.False(detail.Columns["CustomerCode"].Visible);
                    Assert.Equal("Reference", detail.Columns["OrderNumber"].Caption);
                    // Selecting returns the focused row's key and sets Description from its name
                    // column.
                    Click(form, "btnSelect");
                }))
                {
                    code = search.ShowSearchForm(true);
                    step.AssertDone();
                }
            });
            Assert.Equal("CAP001", code);
            Assert.Equal("Cape Hardware", search.Description);
            Assert.False(search.CancelClicked);
            // A successful selection leaves ErrorText empty rather than null.
            Assert.Equal(string.Empty, search.ErrorText);
        }

        [Fact]
        public void The_next_rows_of_a_search_text_follow_the_highest_code_loaded()
        {
            Search search = CustomerSearch(Seeded());
            search.Criteria.SearchText = "a";
            var rows = new System.Data.DataTable();
            search.FetchData(rows, true);
            Assert.Equal(4, rows.Rows.Count);
            // FetchNextN appends rows whose code is above CAP002, the highest loaded, and only
            // ELA001 is added.
            search.FetchNextN(rows);
            Assert.Equal(new[] { "ACK001", "BLU001", "CAP001", "CAP002", "ELA001" }, rows.Rows.Cast<System.Data.DataRow>().Select(r => r["CustomerCode"].ToString().Trim()));
        }

        [Fact]
        public void Settings_are_saved_with_the_grid_layout_and_read_back_by_the_next_search()
        {
            PastelDatabaseConnection db = Seeded();
            OnUiThread(() =>
            {
                Search first = CustomerSearch(db);
                // This handler runs when btnSettings, clicked in the search window's handler
                // below, opens the settings window.
                using (var settings = new WhenShown<SearchSettingsForm>(form =>
                {
                    var grid = Field<GridView>(form, "vwSearchCols");
                    int telephone = Enumerable.Range(0, grid.DataRowCount).First(h => grid.GetDataRow(h)["FieldName"].ToString() == "Telephone");
                    // Unchecking Show hides Telephone. The record count of 50 and grouping are set
                    // the same way, and OK applies them.
                    grid.SetRowCellValue(telephone, "Show", false);
                    Field<SpinEdit>(form, "spnRecs").Value = 50;
                    Field<CheckEdit>(form, "chkGrouping").Checked = true;
                    Field<Button>(form, "btnOK").PerformClick();
                }))
                using (var step = new WhenShown<SearchForm>(form =>
                {
                    Click(form, "btnSettings");
                    Assert.False(form.vwLookup.Columns["Telephone"].Visible);
                    // With TopN at 50, all six customers load.
                    Assert.Equal(6, form.vwLookup.DataRowCount);
                    form.vwLookup.Columns["CustomerDesc"].Width = 222;
                    // Closing instead of selecting makes ShowSearchForm return an empty string and
                    // sets CancelClicked.
                    Click(form, "btnClose");
                }))
                {
                    Assert.Equal(string.Empty, first.ShowSearchForm(true));
                    settings.AssertDone();
                    step.AssertDone();
                }
                Assert.True(first.CancelClicked);
                // Both files exist once the first window has closed, named by search type and
                // user.
                Assert.True(File.Exists("SearchCriteria01.001"));
                Assert.True(File.Exists("SearchGrid01.001"));

                // A new Search with the same user and search type picks up both files when its
                // window opens.
                Search second = CustomerSearch(db);
                using (var step = new WhenShown<SearchForm>(form =>
                {
                    Assert.Equal(50, second.Criteria.TopN);
                    Assert.True(second.Criteria.AllowGrouping);
                    Assert.False(second.Criteria.MasterColumns.Single(c => c.FieldName == "Telephone").Visible);
                    Assert.False(form.vwLookup.Columns["Telephone"].Visible);
                    // The width set in the first window carries over to the second.
                    Assert.Equal(222, form.vwLookup.Columns["CustomerDesc"].Width);
                    Click(form, "btnClose");
                }))
                {
                    second.ShowSearchForm(true);
                    step.AssertDone();
                }
            });
        }

        [Fact]
        public void Select_text_and_filter_follow_the_criteria()
        {
            var search = new Search();
            search.Criteria.MasterViewName = "CustomerMaster";
            search.Criteria.DetailViewName = "HistoryHeader";
            search.Criteria.KeyColumnName = "CustomerCode";
            search.Criteria.OrderByClause = "CustomerCode";
            search.Criteria.TopN = 10;
            search.AddMasterColumn(search.NewSearchColumn("CustomerCode", "Code", true, true, true, false));
            search.AddMasterColumn(search.NewSearchColumn("Balance", "Balance", true, true, true, true));
            search.AddDetailColumn(search.NewSearchColumn("DocumentNumber", "Document", true, false, false, false));

            // The query still counts as initial here, so the master select gets Top 10. Columns
            // are joined with commas and no spaces.
            Assert.Equal("Select Top 10 CustomerCode,Balance From CustomerMaster ORDER BY CustomerCode", search.GetSelectCommandText(enmViewType.vtMaster));
            // The detail select has neither Top nor ORDER BY.
            Assert.Equal("Select DocumentNumber From HistoryHeader", search.GetSelectCommandText(enmViewType.vtDetail));

            // Text columns match anywhere (wildcard) or from the start; a value column only a number.
            search.Criteria.SearchText = "O'k";
            // The text is lower-cased and its quote doubled, so O'k becomes o''k. Balance is left
            // out because O'k is not a number.
            Assert.Equal("Lower(CustomerCode) like '%o''k%'", search.GetFilterString());
            search.Criteria.SearchMethod = enmSearchMethods.smLeftToRight;
            search.Criteria.SearchText = "12.5";
            // Left to right drops the leading %. Because 12.5 parses as a number, the number
            // column Balance is compared with =.
            Assert.Equal("Lower(CustomerCode) like '12.5%' OR Balance = 12.5", search.GetFilterString());

            // A searched query is no longer the initial one, so it has no Top; the next rows come
            // after the highest key read, within the where clause.
            search.Criteria.InitialQuery = false;
            search.Criteria.WhereClause = "Blocked = 0";
            // The where clause is joined with AND to the bracketed filter.
            Assert.Equal("Select CustomerCode,Balance From CustomerMaster WHERE Blocked = 0 AND (Lower(CustomerCode) like '12.5%' OR Balance = 12.5) ORDER BY CustomerCode",
                search.GetSelectCommandText(enmViewType.vtMaster));
            search.Criteria.SearchText = string.Empty;
            search.Criteria.AdditionalWhereClause = string.Empty;
            search.Criteria.InitialQuery = true;
            // The true argument asks for the next rows: the key must exceed the highest key read,
            // still inside the where clause, and InitialQuery brings Top 10 back.
            Assert.Equal("Select Top 10 CustomerCode,Balance From CustomerMaster WHERE Blocked = 0 AND (CustomerCode > '' ) ORDER BY CustomerCode",
                search.GetSelectCommandText(enmViewType.vtMaster, true));
        }

        [Fact]
        public void Criteria_file_round_trip_keeps_settings_and_column_flags()
        {
            // UserId 7 and SearchType 3 give SearchCriteria03.007, with the search type in two
            // digits and the user in three.
            var search = new Search { UserId = 7, SearchType = 3 };
            search.AddMasterColumn(search.NewSearchColumn("CustomerCode", "Code", true, true, true, false));
            search.AddMasterColumn(search.NewSearchColumn("Telephone", "Telephone", true, true, true, false));
            search.Criteria.TopN = 250;
            search.Criteria.AutoSearchLength = 3;
            search.Criteria.SearchMethod = enmSearchMethods.smLeftToRight;
            search.Criteria.MasterColumns[1].Visible = false;
            search.Criteria.MasterColumns[1].IncludeInSearch = false;
            // Written to the current directory, which is the test's temporary folder.
            search.WriteSearchCriterea();
            Assert.Equal("SearchCriteria03.007", search.GetSearchCriteriaFileName());

            var read = new Search { UserId = 7, SearchType = 3 };
            // The reader adds the same columns first, so the saved flags have columns to land on.
            read.AddMasterColumn(read.NewSearchColumn("CustomerCode", "Code", true, true, true, false));
            read.AddMasterColumn(read.NewSearchColumn("Telephone", "Telephone", true, true, true, false));
            read.ReadSearchCriteria();
            Assert.Equal(250, read.Criteria.TopN);
            Assert.Equal(3, read.Criteria.AutoSearchLength);
            Assert.Equal(enmSearchMethods.smLeftToRight, read.Criteria.SearchMethod);
            Assert.True(read.Criteria.MasterColumns[0].Visible);
            Assert.False(read.Criteria.MasterColumns[1].Visible);
            Assert.False(read.Criteria.MasterColumns[1].IncludeInSearch);
        }
    }
}
