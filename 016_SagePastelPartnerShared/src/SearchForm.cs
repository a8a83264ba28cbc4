/*
 * Runs a lookup dialog: it loads records through a shared Search object into a DevExpress grid,
 * lets the user narrow them by typing, and hands back the chosen key together with flags that say
 * how the dialog ended (select, enquiry, modify, add or cancel). The constructor stores the
 * Search. Load applies captions and the saved layout, and Shown runs the first query. After that,
 * edits in txtSearch go through PerformSearch, which either re-queries through Search.FetchData or
 * sets only a grid filter. Focusing the last row pulls the next batch with FetchNextN. Expanding a
 * master row queries its detail rows into _dtSub, which a DataSet relation links to _dtMain. The
 * flags loadingRecords, expanding, collapsing and collapsingAll stop grid and editor events from
 * re-entering the code that raised them, and closing writes the layout and window bounds back
 * through Search.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using DevExpress.XtraBars.Ribbon;
using Zalvetix;

namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// After the form closes or hides, callers read ReturnCode, Description and the Clicked flags.
    /// RedisplayingForm lets the same instance be shown again without running the first query or
    /// reloading the layout.
    /// </summary>
    public class SearchForm : BaseForm
    {		
		#region DevX Controls

		private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
		private DevExpress.XtraBars.BarButtonItem btnEnquiry;
		private DevExpress.XtraBars.BarButtonItem btnClose;
		private DevExpress.XtraBars.BarButtonItem btnAdd;
		private DevExpress.XtraBars.BarButtonItem btnModify;
		private DevExpress.XtraBars.BarButtonItem btnSelect;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup grpObjectActions;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup grpStandard;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
		private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
		private DevExpress.XtraGrid.Views.Grid.GridView vwStores;
		/// <summary>
		/// Public, so code outside the form can reach the grid control and its main view.
		/// </summary>
		public DevExpress.XtraGrid.GridControl grdLookup;
		public DevExpress.XtraGrid.Views.Grid.GridView vwLookup;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem btnExpand;
		private DevExpress.XtraBars.BarButtonItem btnCollapseAll;
		/// <summary>
		/// Editor button 0 is the Delete-style clear button and button 1 is the OK button that
		/// forces a database search (see txtSearch_ButtonClick). Load and ShowSettings both force
		/// button 1 visible.
		/// </summary>
		private DevExpress.XtraEditors.ButtonEdit txtSearch;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup grpSearchOptions;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraBars.BarButtonItem btnSettings;
		private System.Windows.Forms.Label lblSearch;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraBars.BarButtonItem btnRestoreGrid;
		private DevExpress.XtraBars.BarButtonItem btnCollapse;
		private DevExpress.XtraBars.BarButtonItem btnExport;
		private System.Windows.Forms.Label lblFoundRecs;
		private DevExpress.XtraBars.BarButtonItem btnShowAll;
		private DevExpress.XtraBars.BarButtonItem btnExpandAllGroups;
		private DevExpress.XtraBars.BarButtonItem btnCollapseAllGroups;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup grpGridActions;
		/// <summary>
		/// Container for components that the form owns; Dispose releases it when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		//Flag for old zoom look
		public bool UseOldZoom {get; set;}
		/// <summary>
		/// Stays empty until the first master row is expanded. ExpandMasterRow then adds both
		/// tables and the "Detail" relation, and it uses Tables.Count == 0 to know that this
		/// one-time setup has not run.
		/// </summary>
		private System.Data.DataSet _ds = new System.Data.DataSet();
		/// <summary>
		/// The name "Main" matters, because ExpandMasterRow looks the table up as
		/// _ds.Tables["Main"]. Search.FetchData refills it in place and FetchNextN appends to it,
		/// so the grid keeps binding to this same object.
		/// </summary>
		private System.Data.DataTable _dtMain = new System.Data.DataTable("Main");
		/// <summary>
		/// Collects detail rows for every master row expanded so far, and must be called "Sub" for
		/// the _ds lookup. FetchData empties it each time the master rows are re-queried.
		/// </summary>
		private System.Data.DataTable _dtSub = new System.Data.DataTable("Sub");

		//Track zoom expanding
		private bool expanding = false;
		//Track zoom collapsing
		private bool collapsing = false;
		//Track zoom collapsing
		private bool collapsingAll = false;

		//private properties
		private string _returnCode = string.Empty;
        /// <summary>
        /// Starts false. SetEnquiry sets it, the other Set methods clear it, and ZoomForm_Activated
        /// clears it whenever the form is activated.
        /// </summary>
        private bool _enquiryClicked = false;
        private bool _modifyClicked = false;
        private bool _addClicked = false;
        /// <summary>
        /// Starts true, so a form that closes before any action ran reads as cancelled. The Set
        /// methods and ReturnSelectedId set it to false once a real choice is made.
        /// </summary>
        private bool _cancelClicked = true;
        /// <summary>
        /// While this is set, txtSearch_EditValueChanged ignores text changes and
        /// vwLookup_BeforeLeaveRow refuses row changes. LoadAllRecords and FetchMoreRecords set it
        /// around their fetches.
        /// </summary>
        private bool loadingRecords = false;
        /// <summary>
        /// Records whether the last grid double-click landed on the column header panel. Such
        /// double-clicks do not select a row.
        /// </summary>
        private bool _inHeader = false;
        private string _description = string.Empty;

        //Track whether this form is being displayed after ReturnedCode has been passed from Search Class
        //We need to keep hold of this for when restoring settings after a refresh is carried out as part of a modify
        public bool RedisplayingForm { get; set; }
        /// <summary>
        /// Particularly of use for Banks Search Zoom when the description relates to primary key
        /// </summary>
        public string Description { get { return this._description; } set { this._description = value; } }
        /// <summary>
        /// Primary key value
        /// The primary key code on SearchForm is indicative of where the user started zooming from
        /// If, from SearchForm, they decide to add/modify Master Records they may not be on the original
        /// primary key value when they come back to Search
        /// 
        /// Therefore we need to toggle which primary key we are talking of
        /// </summary>
        public string ReturnCode { get { return _returnCode; } set { _returnCode = value; } }
        /// <summary>
        /// Use to determine whether Enquiry Button/Ctrol+Q were clicked
        /// </summary>
        public bool EnquiryClicked { get { return _enquiryClicked; } set { _enquiryClicked = value; } }
        /// <summary>
        /// Use to determine whether Modify button was Clicked
        /// </summary>
        public bool ModifyClicked { get { return _modifyClicked; } set { _modifyClicked = value; } }
        /// <summary>
        /// Use to determine whether Add button was clicked
        /// </summary>
        public bool AddClicked { get { return _addClicked; } set {_addClicked = value; } }
        /// <summary>
        /// Use to determine whether Cancel/Esc was Clicked
        /// </summary>
        public bool CancelClicked { get { return _cancelClicked; } set { _cancelClicked = value; } }

        //Prvate Search object
        private Search _search;

        //Literals string array
        private string[] lits;

        #region Constructor Section

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchForm"/> class which passes in a search class which contains
        /// search critera (xml based) the database connection and other important properties
        /// </summary>
        /// <param name="searchObject">Contains Search/Zoom critera</param>
        public SearchForm(Search searchObject)
        {
            InitializeComponent();
            // The Search instance is shared with the caller. This form writes search text, TopN,
            // window bounds and column visibility back into its Criteria, so the caller sees those
            // changes.
            this._search = searchObject;
        }
        #endregion

        #region TextInputForm Members
        #region General Section
        /// <summary>
        /// Main Form Load event where things are initially setup like
        /// (Calling Grid load/restore, setting screen font, hiding action buttons if shouldn't be available)
        /// </summary>
        ///<param name="sender">object</param>
        ///<param name="e">EventArgs </param>
        private void SearchForm_Load(object sender, System.EventArgs e)
		{                        
            // Enquiry, Add and Modify start disabled and their ribbon group hidden, on every load.
            this.btnAdd.Enabled = false;
            this.btnModify.Enabled = false;
            this.btnEnquiry.Enabled = false;
            this.grpObjectActions.Visible = false;
            // On a redisplay the captions, font, layout and search text from the first showing are
            // left as they are, so the earlier results and state carry over.
            if(!this.RedisplayingForm)
            {
                this.btnCollapseAllGroups.Enabled = false;
                this.btnExpandAllGroups.Enabled = false;
                // Clearing SearchText here means the first query issued from SearchForm_Shown is
                // not narrowed by a leftover search.
                this._search.Criteria.SearchText = string.Empty;						
                this.SetLiterals();
                // This sets the DevExpress default font for the whole process, not just this form,
                // and it only affects controls created after this point.
                DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new Font("Segoe UI", 8, FontStyle.Regular);
                // LoadGridLayout runs again from SearchForm_Shown once data is bound, because
                // column layout can only apply to columns that exist after binding.
                LoadGridLayout();
                // Index 1 is the OK button that forces a database search from the current text.
                this.txtSearch.Properties.Buttons[1].Visible = true;
            }
            // Stops the user from hiding grid columns by dragging them off the header. Column
            // visibility is meant to come from Criteria and the settings form.
            this.vwLookup.OptionsCustomization.AllowQuickHideColumns = false;
            this.btnCollapseAll.Enabled = false;
		}

        /// <summary>
        /// Set all labels across the form based on the contents of the search class based on database
        /// </summary>
        private void SetLiterals()
        {
            // Every caption comes from Search.Language. This runs only on the first load, so text
            // changed in Language afterwards appears only after the form is created again.
            this.Text = this._search.Language.FormCaption;
            this.btnEnquiry.Caption = this._search.Language.EnquiryButtonCaption;
            this.btnAdd.Caption = this._search.Language.AddButtonCaption;
            this.btnModify.Caption = this._search.Language.ModifyButtonCaption;
            this.btnExpand.Caption = this._search.Language.ExpandButtonCaption;
            this.btnCollapse.Caption = this._search.Language.CollapseButtonCaption;
            this.btnCollapseAll.Caption = this._search.Language.CollapseAllButtonCaption;
            this.btnRestoreGrid.Caption = this._search.Language.RestoreButtonCaption;
            this.btnExport.Caption = this._search.Language.ExportButtonCaption;
            this.lblSearch.Text = this._search.Language.SearchLabelCaption;            
            this.grpStandard.Text = this._search.Language.SearchStandardActionsGroupCaption;
            this.grpObjectActions.Text = this._search.Language.SearchActionGroupCaption;
            this.grpSearchOptions.Text = this._search.Language.SearchOptionsGroupCaption;
            this.grpGridActions.Text = this._search.Language.SearchGridActionGroupCaption;
            this.btnSettings.Caption = this._search.Language.SettingsButtonCaption;
            this.btnClose.Caption = this._search.Language.ExitButtonCaption;
            this.btnSelect.Caption = this._search.Language.SelectButtonCaption;
            this.vwLookup.GroupPanelText = this._search.Language.GroupPanelText;
            this.btnShowAll.Caption = this._search.Language.ShowAllButtonCaption;
            this.btnExpandAllGroups.Caption = this._search.Language.ExpandAllGroupsButtonCaption;
            this.btnCollapseAllGroups.Caption = this._search.Language.CollapseAllGroupsButtonCaption;
        }

        /// <summary>
        /// Fetch data from the database for the initial query/re query when search critera changes
        /// </summary>
        /// <param name="initialQuery">True for normal, false for wildcard searching</param>
        /// <param name="bestFitColumns">Whether to best fit columns or not</param>
        private void FetchData(bool initialQuery, bool bestFitColumns = true)
        {
            // The wait form is opened here and closed in the finally block below, so it closes
            // whether the fetch succeeds or throws.
            this.ShowWaitForm(this._search.Language.QueryingDatabaseText,  this._search.Language.PleaseWaitText);             
            try
            {   
                // Detail rows belong to the previous result set, so they are dropped before the
                // master table is refilled. Otherwise an expanded row could show detail rows from
                // an older query.
                this._dtSub.Rows.Clear();
                // initialQuery is true for a plain load and false for a text search. Search
                // decides which query to run and writes any failure to ErrorText.
                this._search.FetchData(this._dtMain, initialQuery);           
                // Failures are reported through Search.ErrorText rather than thrown. An empty
                // value means the fill worked, and SearchForm_Shown closes the form when it is not
                // empty.
                if(this._search.ErrorText == string.Empty)
                {                                        
                    if (this._dtMain != null)
                    {
                        // This is the same DataTable object that ExpandMasterRow binds through
                        // _ds.Tables["Main"], so the detail relation stays attached after a
                        // re-query.
                        this.grdLookup.DataSource = this._dtMain;
                        // Captions are applied after binding because the grid creates its columns
                        // from the table at bind time.
                        this.AssignCaptions();
                        if (bestFitColumns) this.vwLookup.BestFitColumns();
                        // When the new result set has rows but nothing is selected, row handle 1
                        // is selected so that RowStyle paints a highlight straight away.
                        if (this.vwLookup.RowCount > 0 && this.vwLookup.SelectedRowsCount == 0)
                        {
                            this.vwLookup.SelectRow(1);
                        }
                    }
                }                                                
            }
            catch(Exception E)
            {
                // Any exception is turned into ErrorText, so callers check ErrorText instead of
                // catching.
                this._search.ErrorText = E.Message;
            }
            finally
            {
                // Errors while closing, for example when ShowWaitForm failed to open a wait form,
                // are ignored so they cannot hide the fetch result.
                try
                {
                    this.splashScreenManager1.CloseWaitForm();                
                }
                catch
                {
                }
            }            
        }

        /// <summary>
        /// Show a wait form
        /// </summary>
        /// <param name="caption">Caption of the Form to use during Querying</param>
        /// <param name="description">Description of the Form to use during Querying</param>
        private void ShowWaitForm(string caption, string description)
        {                
            try
            {                    
                // The wait form stays open after this method returns; FetchData and
                // FetchMoreRecords close it. The search box is disabled only while the wait form
                // is being opened.
                this.txtSearch.Enabled = false;
                // Resets the start position from the Manual position given at construction to the
                // default one.
                this.splashScreenManager1.SplashFormStartPosition = DevExpress.XtraSplashScreen.SplashFormStartPosition.Default;
                this.splashScreenManager1.ShowWaitForm();                    
                this.splashScreenManager1.SetWaitFormCaption(caption);
                this.splashScreenManager1.SetWaitFormDescription(description);            
            }
            catch
            {
            }
            finally
            {
                // The finally block re-enables and refocuses the search box even when showing the
                // wait form threw, so keystrokes keep going to the search text.
                this.txtSearch.Enabled = true;
                this.txtSearch.Focus();
            }
        }
        #endregion 

        #region Database/Grid Section                      	
        /// <summary>
        /// Assigns captions loaded from database to columns
        /// </summary>        
        private void AssignCaptions()
        {                        
            // Columns with an empty caption keep their default caption and visibility. Every
            // FieldName that has a caption must name a grid column, because the indexer result is
            // used without a check.
            foreach(SearchColumn S in this._search.Criteria.MasterColumns)
            {
                if (S.Caption != String.Empty)
                {
                    // The caption is written only when it differs, which avoids a needless change
                    // to the column.
                    if (this.vwLookup.Columns[S.FieldName].Caption != S.Caption)
                    {                        
                        this.vwLookup.Columns[S.FieldName].Caption = S.Caption;                        
                    }
                    this.vwLookup.Columns[S.FieldName].Visible = S.Visible;
                }				
            }
        }

        /// <summary>
        /// All records are loaded when TopN = 0 and maximum items in search history = 0
        /// </summary>
        private void LoadAllRecords()
        {
            // The previous loadingRecords value is saved and restored below instead of being
            // forced back to false, so a caller that already set it keeps it set.
            bool loadSatate = this.loadingRecords;
            // Column filters are cleared first, so every loaded record is visible.
            this.vwLookup.ClearColumnsFilter();
            // Set before the text is cleared on the next lines, so txtSearch_EditValueChanged does
            // not start a second query of its own.
            this.loadingRecords = true;
            // The configured batch size is saved here and restored after the fetch, so later
            // searches and FetchNextN go back to fetching TopN rows at a time.
            int topN = this._search.Criteria.TopN;            
            this.txtSearch.Text = string.Empty;
            // A TopN of 0 asks Search for every row, matching the condition given in this method's
            // summary.
            this._search.Criteria.TopN = 0;
            // Search.Reset runs before the unfiltered fetch, as txtSearch_EditValueChanged does
            // when the text gets shorter than the last database search.
            this._search.Reset();
            // Best fit is skipped here, which keeps the user's column widths over a possibly large
            // result set.
            this.FetchData(true, false);          
            this._search.Criteria.TopN = topN;
            this.loadingRecords = loadSatate;
            // The reloaded table has no expanded detail rows, so the collapse buttons are disabled
            // and Expand is enabled.
            this.btnCollapseAll.Enabled = false;
            this.btnCollapse.Enabled = false;
            this.vwLookup.Focus();
            this.btnExpand.Enabled = true;
        }

        /// <summary>
        /// Perform a search either using the grid filter or querying the database
        /// </summary>
        /// <param name="searchText">The search text</param>
        /// <param name="searchNow">Whether to search directly from enter key</param>
        private void PerformSearch(string searchText, bool searchNow = false)
        {
            // Worked case with AutoSearchLength 3 and UseGridFilter false: typing "a" and then
            // "ab" does nothing, "abc" runs a wildcard fetch, and "abcd" does nothing until Enter
            // calls this with searchNow true. The single | gives the same result as || here,
            // because both sides are plain bools.
            this._search.Criteria.SearchText = searchText;
            // Empty text removes any grid filter and re-runs the initial query, bringing back the
            // unfiltered first batch.
            if (this._search.Criteria.SearchText == String.Empty)
            {
                this.vwLookup.ActiveFilterString = String.Empty;                
                this.FetchData(true, true);
                this.vwLookup.ExpandAllGroups();
            }
            else if (!this._search.Criteria.UseGridFilter && (searchText.Length == this._search.Criteria.AutoSearchLength | searchNow))
            {                
                this.FetchData(false, true);
                this.vwLookup.ExpandAllGroups();
            }
            else if (this._search.Criteria.UseGridFilter)
            {
                //Filter grid only
                string gridFilter = this._search.GetFilterString();
                // In grid-filter mode the database is not queried at all. The filter is built from
                // Criteria.SearchText, which was set at the top of this method.
                this.vwLookup.ActiveFilterString = gridFilter;
            }            
        }
        #endregion

        #region Keyboard Control Section
        /// <summary>
        /// Track down arrow key on search textbox to change focus
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>		
        private void txtSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Navigation keys typed in the search box move the grid, while focus stays in the box
            // so the user can keep typing. Only Down moves focus into the grid.
            if(e.KeyCode == Keys.Down)
            {				
                this.grdLookup.Focus();																
            }
            else if(e.KeyCode == Keys.Next)
            {
                this.vwLookup.MoveNextPage();
            }
            else if(e.KeyCode == Keys.Prior)
            {
                this.vwLookup.MovePrevPage();
            }
            else if(e.KeyCode == Keys.Home)
            {
                this.vwLookup.MoveFirst();
            }
            else if(e.KeyCode == Keys.End)
            {
                this.vwLookup.MoveLast();
            }
            else if(e.KeyCode == Keys.Return)
            {
                // Worked cases with AutoSearchLength 3. Empty text, or text equal to
                // LastDatabaseSearchText, selects the focused row. "abcd" (longer than 3) selects
                // as well. "ab" forces a database search. "abc" that differs from the last search
                // goes to the third branch and searches when it is longer than
                // Criteria.SearchText. With AutoSearchLength 0, any non-empty text that differs
                // from the last search forces a search.
                string currentText = this.txtSearch.Text;
                if (currentText.Trim() == String.Empty || this._search.Criteria.LastDatabaseSearchText == currentText || (currentText.Length > this._search.Criteria.AutoSearchLength && (this._search.Criteria.AutoSearchLength != 0)))
                {
                    this.SetSelected();
                }
                else if (currentText.Length < this._search.Criteria.AutoSearchLength || this._search.Criteria.AutoSearchLength == 0)
                {
                    this.PerformSearch(this.txtSearch.Text, true);
                }
                else if (currentText.Length > this._search.Criteria.SearchText.Length)
                {
                    this.PerformSearch(currentText, false);                    
                    this.txtSearch.Focus();
                }
            }
        }

        private void grdLookup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }
        #endregion

        #region Buttons Section		
        #region Returning Data Section
        /// <summary>
        /// Select the current item
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ItemClickEventArgs</param>
        private void btnSelect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Ctrl+Enter, set as the shortcut of btnSelect, also ends up here.
            this.SetSelected();
        }

        /// <summary>
        /// Return current selected ID based on selected Id either using the search class definition when define a ped primary key else just use first column.
        /// Also set a description if used by your form to article to any class methods calling the search form using the Description
        /// property of the search class.
        /// Warn if nothing is selected, otherwise close or hide the form depending on closeForm
        /// </summary>
        /// <param name="closeForm">Whether to close the form or not</param>
        private void ReturnSelectedId(bool closeForm)
        {
            // Cleared first, so even the "nothing selected" path no longer counts as a cancel
            // unless FormClosing sets it again.
            this._cancelClicked = false;
            string selectedID = string.Empty;
			string keyColumnName = this._search.Criteria.KeyColumnName;
            string descriptionColumnName = this._search.Criteria.DescriptionColumnName;
            bool nothingSelected = false;            
			// With no key column configured, the first master column's field is used as the key.
			if(keyColumnName == string.Empty)
			{                
				keyColumnName = this._search.Criteria.MasterColumns[0].FieldName;
			}
			if(this.vwLookup.RowCount > 0)
			{
				// The key is read from the focused row, not from the selected rows, so keyboard
				// focus decides what is returned.
				int row = this.vwLookup.FocusedRowHandle;
				DataRow drow = this.vwLookup.GetDataRow(row);				
				selectedID = drow[keyColumnName].ToString();

                // When no description column is configured, Description keeps whatever value it
                // held before.
                if (descriptionColumnName != string.Empty)
                {
                    this.Description = drow[descriptionColumnName].ToString();
                }

				this.ReturnCode = selectedID;		
			}
			else
			{                
				this.ReturnCode = string.Empty;
                // With an empty grid the user is warned and the form stays open; ReturnCode is
                // cleared so a stale key is not returned.
                MessageBox.Show(_search.Language.NothingSelectedText, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                nothingSelected = true;
			}

            if (!nothingSelected)
            {
                // Close raises FormClosing, which saves the layout. Hide does not, so a hidden
                // form keeps its state and RedisplayingForm tells the next showing to skip the
                // first query and the layout load.
                if (closeForm)
                {
                    this.RedisplayingForm = false;
                    this.Close();
                }
                else
                {
                    this.RedisplayingForm = true;
                    this.Hide();
                }
            }
        }        

        /// <summary>
        /// Track grid view keyboard events to redirect focus back to search bar if Backspace key is depressed or
        /// if user hits key which doesn't register
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">KeyEventArgs</param>
		private void vwLookup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Tab and Shift+Tab move between rows instead of moving focus out of the grid. Setting
			// Handled stops the default handling of the key.
			if(e.KeyCode == Keys.Tab)
			{			
				if(e.Shift)
					this.vwLookup.MovePrev();
				else
					this.vwLookup.MoveNext();
				e.Handled = true;
			}							
			else if (this.vwLookup.FocusedRowHandle > -1 && e.KeyCode == Keys.Return)
			{                
                this.SetSelected();
			}
			else if((this.vwLookup.FocusedRowHandle == 0 && e.KeyCode == Keys.Up) || (this.vwLookup.FocusedRowHandle == 0 && e.KeyCode == Keys.Prior))
			{
				this.txtSearch.Focus();				
			}
			else if(e.KeyCode == Keys.Back)
			{				
				// Backspace in the grid edits the search text in place: it moves focus to the box
				// and shortens the text by one character. Setting Text raises EditValueChanged,
				// which runs the search again.
				if(this.ActiveControl != this.txtSearch)
				{
					this.txtSearch.Focus();					
					this.txtSearch.Text = this.txtSearch.Text.Left(this.txtSearch.Text.Length - 1);
					// A start of 99 puts the caret after any text shorter than that, so further
					// typing appends.
					this.txtSearch.SelectionStart = 99;
				}				
			}
			else if((e.KeyCode == Keys.Down || e.KeyCode == Keys.Next) && this.vwLookup.IsLastRow)
			{
			}
		}
        /// <summary>
        /// Double click anywhere on the grid and not in the header to
        /// return the selected Id
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
		private void grdLookup_DoubleClick(object sender, System.EventArgs e)
		{
			// Mouse coordinates are converted to grid coordinates for the hit test. A double-click
			// on the column header panel, for example while sorting, does not select a row and
			// close the form.
			Point p = this.grdLookup.PointToClient(Control.MousePosition);
			GridHitInfo info = this.vwLookup.CalcHitInfo(p);

            this._inHeader = info.InColumnPanel;
			if(!this._inHeader)
				this.SetSelected();
		}

        /// <summary>
        /// Return curernt selected ID but set the flag so the calling form
        /// knows that the Enquire button was pressed		
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
		private void btnEnquiry_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            // Enquiry hides the form instead of closing it (see SetEnquiry), so the caller can
            // show it again afterwards.
            this.SetEnquiry();
		}
        #endregion 

        #region Grid Actions
        /// <summary>
        /// Expand the detail grid for the current row
        /// </summary>
        private void ExpandMasterRow()
		{		
			// While set, vwLookup_MasterRowExpanding lets the programmatic ExpandMasterRow call
			// below through instead of routing it back into this method.
			expanding = true;

			// Unlike ReturnSelectedId, there is no fallback to the first column here, so
			// KeyColumnName must be configured for detail expansion to work.
			string keyColumnName = this._search.Criteria.KeyColumnName;
			DataRow drow = this.vwLookup.GetFocusedDataRow();
			string keyId = drow[keyColumnName].ToString().Trim();
			
			// The detail query comes from Search and is narrowed to the focused master row by
			// comparing the right-trimmed foreign key with the trimmed key.
			string SQL = _search.GetSelectCommandText(enmViewType.vtDetail, false);
			
			// Appends with AND when the text already holds WHERE anywhere, in any case, and with
			// WHERE otherwise. Single quotes in the key are doubled, so a key of O'Neil becomes
			// 'O''Neil'.
			if(SQL.ToUpper().Contains("WHERE"))
			{
				SQL = SQL + " AND RTRIM(" + this._search.Criteria.ForeignKeyColumnName + ") = '" + keyId.Replace("'", "''") + "' ";
			}
			else
			{
				SQL = SQL + " WHERE RTRIM(" + this._search.Criteria.ForeignKeyColumnName + ") = '" + keyId.Replace("'", "''") + "' ";
			}

			DataTable newTable = this._search.DatabaseConnection.FillNewDataTable(SQL);	

			// Detail rows already held for this key are deleted before the fresh rows are merged,
			// so expanding the same row again does not duplicate them.
			if(_dtSub.Rows.Count > 0)
			{
				DataRow[] dRow = _dtSub.Select(this._search.Criteria.ForeignKeyColumnName + " = '" + keyId.Replace("'", "''") + "'");

				foreach (DataRow r in dRow)
				{
					r.Delete();
				}
			}

			// Merge is called with preserveChanges true, so the changes just made in _dtSub take
			// precedence over incoming rows that match.
			_dtSub.Merge(newTable, true);
			
			// The tables and relation are set up only on the first expansion. Later expansions
			// only merge rows into _dtSub.
			if (_ds.Tables.Count == 0)
			{
				try
				{
					_ds.Tables.Add(_dtMain);
					_ds.Tables.Add(_dtSub);
					DataColumn parentColumn = _ds.Tables["Main"].Columns[keyColumnName];
					DataColumn childColumn = _ds.Tables["Sub"].Columns[this._search.Criteria.ForeignKeyColumnName];
					// Passing false for createConstraints means no foreign-key constraint is
					// added, so detail rows whose key is missing from _dtMain do not throw.
					_ds.Relations.Add("Detail", parentColumn, childColumn, false);
				}
				catch(Exception E)
				{									
					// The flag is cleared before rethrowing, so a failed setup does not leave the
					// expanding handler switched off.
					expanding = false;
					throw E;
				}
			}

			// Rebinding through the DataSet makes the grid see the "Detail" relation.
			// ForceInitialize makes it build the detail level before the row is expanded.
			this.grdLookup.DataSource = _ds.Tables["Main"];
			this.grdLookup.ForceInitialize();
			this.vwLookup.ExpandMasterRow(this.vwLookup.FocusedRowHandle);
			
			// Once a row is open, Collapse and Collapse All apply and Expand no longer applies to
			// the focused row.
			this.btnCollapse.Enabled = true;
			this.btnCollapseAll.Enabled = true;
			this.btnExpand.Enabled = false;
            expanding = false;
		}

        /// <summary>
        /// Collapse the grid based on current focused row
        /// </summary>
        private void CollapseMasterRow()
		{	
			// While set, vwLookup_MasterRowCollapsing lets this programmatic collapse through and
			// only updates the buttons.
			collapsing = true;
			
			this.vwLookup.CollapseMasterRow(this.vwLookup.FocusedRowHandle);
            
			this.btnCollapse.Enabled = false;
			this.btnExpand.Enabled = true;

			// Collapse All stays enabled while any other master row is still open.
			if (this.NumberOfExpandedMasterRows() == 0)
			{
				this.btnCollapseAll.Enabled = false;
			}			

			collapsing = false;
		}
        #endregion

        /// <summary>
        /// Track the number of master rows that are expanded
        /// </summary>
        /// <returns></returns>
		private int NumberOfExpandedMasterRows()
		{
			// Walks row handles from 0 upward until GetRow returns null and counts the expanded
			// ones, so it stops at the first handle without a row.
			int visibles = 0, i = 0;
			while(this.vwLookup.GetRow(i) != null)
			{				
				if(this.vwLookup.GetMasterRowExpanded(i))
					visibles++;
				i++;
			}

			return visibles;
		}

        /// <summary>
        /// Collapse all expanded master rows
        /// </summary>
        private void CollapseAllMasterRows()
        {
            // collapsingAll makes vwLookup_MasterRowCollapsing skip its own handling for each row.
            // BeginUpdate and EndUpdate batch the repaint across the loop.
            collapsingAll = true;
            this.vwLookup.BeginUpdate();
            try
            {
                // The loop covers data row handles 0 to DataRowCount minus 1, whether or not each
                // row is expanded.
                for (int rowCount = this.vwLookup.DataRowCount, i = 0; i < rowCount; i++)
                    this.vwLookup.SetMasterRowExpanded(i, false);
            }
            finally
            {
                this.vwLookup.EndUpdate();
                collapsingAll = false;
                this.btnCollapseAll.Enabled = false;
                this.btnCollapse.Enabled = false;
                this.grdLookup.Focus();
                // Expand is enabled again only when the focused row is a data row that is not
                // still expanded.
                this.btnExpand.Enabled = !this.vwLookup.GetMasterRowExpanded(this.vwLookup.FocusedRowHandle) && !this.vwLookup.IsGroupRow(this.vwLookup.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Return the current ID and close the form
        /// </summary>
        private void SetSelected()
        {
            // Every outcome method sets all four flags, so the caller sees exactly one outcome
            // (none for Cancel). Select closes the form through ReturnSelectedId.
            this._enquiryClicked = false;
            this._modifyClicked = false;
            this._addClicked = false;
            this._cancelClicked = false;
            this.ReturnSelectedId(true);
        }

        /// <summary>
        /// Return the current ID with information that an enquiry was requested
        /// and hide the form so it can be redisplayed
        /// </summary>
        private void SetEnquiry()
        {
            // Enquiry passes false, so the form hides and marks itself for redisplay instead of
            // closing.
            this._enquiryClicked = true;
            this._modifyClicked = false;
            this._addClicked = false;
            this._cancelClicked = false;
            this.ReturnSelectedId(false);
        }

        /// <summary>
        /// Return info that a new record should be Added
        /// </summary>
		private void SetAdd()
        {
            this._cancelClicked = false;
            this._enquiryClicked = false;
            this._modifyClicked = false;
            this._addClicked = true;
            // Add closes with an empty ReturnCode. Because _addClicked is true,
            // SearchForm_FormClosing does not turn this into a cancel.
            this.RedisplayingForm = false;
            this._returnCode = String.Empty;
            this.Close();            
        }

        /// <summary>
        /// Return a the current ID with information that the record is
        /// to be modified.  Calling application should track that Modify was
        /// clicked and can loop further instead of closing and the grid will
        /// be re-queried as well
        /// </summary>
        private void SetModify()
        {            
            // Modify closes like Select. Per the summary, the caller is expected to act on
            // ModifyClicked and may show a search form again.
            this._cancelClicked = false;
            this._enquiryClicked = false;
            this._modifyClicked = true;
            this._addClicked = false;            
            this.ReturnSelectedId(true);              
        }

        /// <summary>
        /// Return an empty ID field and close form with information on class
        /// object that records have been cancelled
        /// </summary>
        private void SetCancelled()
        {            
            // Cancel clears ReturnCode and closes. FormClosing keeps _cancelClicked true because
            // ReturnCode is empty and Add was not clicked.
            this._enquiryClicked = false;
            this._modifyClicked = false;
            this._addClicked = false;
            this._cancelClicked = true;
            this._returnCode = String.Empty;            
            this.Close();            
        }

        /// <summary>
        /// Button which triggers the SetAdd method
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SetAdd();
        }

        /// <summary>
        /// Button which triggers the SetModify method
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnModify_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SetModify();            
        }

        /// <summary>
        /// Track keypress to emulate "Windows" like search
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void vwLookup_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{            
            // Letters and digits typed in the grid are sent to the search box. Handled is set so
            // the grid's own incremental search does not also use the key.
            bool isAlphaDigit = char.IsLetterOrDigit(e.KeyChar);
            if (isAlphaDigit)
			{
				e.Handled = true;

				this.txtSearch.Focus();
				// Appending to Text raises EditValueChanged, which runs the search for the new
				// text.
				this.txtSearch.Text += e.KeyChar.ToString();
                this.txtSearch.SelectionStart = 99;
			}
		}
        
        #endregion

        #region Action Section

        /// <summary>
        /// Trigger a fetch for new data after form has been shown if not redisplaying
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
		private void SearchForm_Shown(object sender, System.EventArgs e)
		{
			// The first query runs here, after the form is visible, so the wait form appears over
			// a form that is already on screen.
			if(!this.RedisplayingForm)		
			{
				this.FetchData(true, true);
				if(_search.ErrorText == String.Empty)
				{					
					// The layout is restored again now that columns exist from binding, then focus
					// goes to the search box for typing.
					this.LoadGridLayout();
					this.txtSearch.Focus();
				}
				else
				{                    
                    // Closing on a failed fetch runs FormClosing with an empty ReturnCode, so the
                    // caller sees CancelClicked true.
                    this.RedisplayingForm = false;
					this.Close();
				}
			}
			else
			{
                // The flag is used once per showing and then cleared, so the next normal showing
                // loads data again.
                this.RedisplayingForm = false;
			}
		}        

        #endregion

        #region Grid Control Section

        /// <summary>
        /// Save the grid layout for this company/table
        /// </summary>
        private void SaveGridLayout()
        {
            // Bounds are stored only in the Normal state, so a maximized or minimized size is
            // never saved as the remembered size.
            if (this.WindowState == FormWindowState.Normal)
            {
                this._search.Criteria.FormHeight = this.Height;
                this._search.Criteria.FormWidth = this.Width;
                this._search.Criteria.FormTop = this.Top;
                this._search.Criteria.FormLeft = this.Left;
                this._search.WriteSearchCriterea();
            }

            try
            {
                // Failures writing the layout file are ignored, so closing the form never fails
                // because of them.
                this.vwLookup.SaveLayoutToXml(this._search.GetGridLayoutFileName());
            }
            catch
            {
            }            
        }

        /// <summary>
        /// Load the grid layout for this company/table
        /// </summary>
        private void LoadGridLayout()
        {
            // A saved layout file is optional. After restoring it, the filter it carried is
            // cleared so old filter text cannot hide rows.
            string gridFileName = this._search.GetGridLayoutFileName();
            if (System.IO.File.Exists(gridFileName))
            {
                this.vwLookup.RestoreLayoutFromXml(gridFileName);
                this.vwLookup.ActiveFilter.Clear();
            }

            // int.MinValue marks a bound that was never stored. Missing values fall back to 552 by
            // 900, and a missing top centers the form on screen.
            this._search.ReadSearchCriteria();
            if(this._search.Criteria.FormHeight > int.MinValue)
                this.Height = this._search.Criteria.FormHeight;
            else
                this.Height = 552;

            if(this._search.Criteria.FormWidth > int.MinValue)
                this.Width = this._search.Criteria.FormWidth;
            else
                this.Width = 900;

            if (this._search.Criteria.FormTop == int.MinValue)
                this.CenterToScreen();
            else
            {
                if (this._search.Criteria.FormTop > int.MinValue)
                    this.Top = this._search.Criteria.FormTop;
                if (this._search.Criteria.FormLeft > int.MinValue)
                    this.Left = this._search.Criteria.FormLeft;
            }
        }
        #endregion

        #region Event Tracking Section

        /// <summary>
        /// Track text changes and re query
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>		
        private void txtSearch_EditValueChanged(object sender, System.EventArgs e)
        {
            // Changes made while records are loading (by LoadAllRecords or FetchMoreRecords) do
            // not start a search.
            if (!this.loadingRecords)
            {
                TextEdit E = (TextEdit)sender;

                // When the text drops below the last database search, for example from "abc" back
                // to "ab", Search.Reset runs before the next search.
                if (E.Text.Length < this._search.Criteria.LastDatabaseSearchText.Length)
                {
                    this._search.Reset();
                }

                // Empty text always goes through, so clearing the box reloads the initial data
                // even when SearchText is already empty.
                if (E.Text != this._search.Criteria.SearchText || E.Text == string.Empty)
                {
                    this.PerformSearch(E.Text, false);
                }
            }	
        }

        /// <summary>
        /// Track column filter change
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void vwLookup_ColumnFilterChanged(object sender, System.EventArgs e)
        {            
        }

        /// <summary>
        /// Track text change as soon as it occurs
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ChangingEventArgs</param>
        private void txtSearch_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
 
        }

        /// <summary>
        ///  Expand/Collpase grid row on masterrowexpanded event
        ///  Change column captions and visible status of detail (child) grid columns
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">CustomMasterRowEventArgs</param>
		private void vwLookup_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
		{			
			// Relation index 0 is the "Detail" relation built in ExpandMasterRow. Every
			// DetailColumns field must exist in the detail view, because the indexer result is
			// used without a check.
			GridView detailView = vwLookup.GetDetailView(e.RowHandle, 0) as GridView;

			foreach(SearchColumn S in this._search.Criteria.DetailColumns)
			{										
				detailView.Columns[S.FieldName].Visible = S.Visible;
				detailView.Columns[S.FieldName].Caption = S.Caption;
			}

			detailView.BestFitColumns();
			// Any expanded row makes Collapse All meaningful, whether it was opened by the grid's
			// own button or by ExpandMasterRow.
			this.btnCollapseAll.Enabled = true;
		}

        /// <summary>
        /// Collapse all grid rows
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
		private void btnCollapseAlll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Triggered by btnCollapseAll and its Ctrl+Shift+D shortcut.
			this.CollapseAllMasterRows();
		}

        /// <summary>
        /// Track top row change
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void vwLookup_TopRowChanged(object sender, System.EventArgs e)
        {
        }                

        /// <summary>
        /// Expand the grid for the current master row
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ItemClickEventArgs</param>
        private void btnExpand_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {            
            // Ctrl+D triggers this as well as the ribbon button.
            this.ExpandMasterRow();
        }

        /// <summary>
        /// Track delete and Refresh ("Reload") button click events
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void txtSearch_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {                        
            //Clear search text manually
            if (e.Button.Index == 0)
            {
                // Clearing the text raises EditValueChanged, which with empty text reloads the
                // initial data.
                this.txtSearch.Text = string.Empty;
            }
            else
            {                
                // Button 1 forces a database search with the current text, whatever its length
                // relative to AutoSearchLength.
                this.PerformSearch(this.txtSearch.Text, true);
            }
        }

        /// <summary>
        /// Wildcard change handler
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void chkWildcard_CheckedChanged(object sender, System.EventArgs e)
        {            
        }

        /// <summary>
        /// Write a value to registry
        /// </summary>
        /// <param name="subKey">Subkey path</param>
        /// <param name="valueName">Name of the value to save</param>
        /// <param name="value">The value to save</param>
		private void SaveRegistry(string subKey, string valueName, object value)
		{			
			// Writes under HKEY_CURRENT_USER and creates the subkey if it does not exist.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(subKey);
			key.SetValue(valueName, value);
			key.Close();			
		}

        /// <summary>
        /// Get a value from registry
        /// </summary>
        /// <param name="subKey">Subkey path</param>
        /// <param name="valueName">Name of the value to save</param>
        /// <returns></returns>
		private Object GetRegistry(string subKey, string valueName)
		{			
			Object retObject = null;
			try
			{
				// OpenSubKey returns null for a missing subkey, and the resulting exception is
				// swallowed, so the result is null. A missing value under an existing key returns
				// an empty string instead.
				RegistryKey key = Registry.CurrentUser.OpenSubKey(subKey);
				retObject = key.GetValue(valueName, string.Empty);			
			}
			catch
			{
			}

			return retObject;
		}

        /// <summary>
        /// Activate case to force grid columns based on critera object
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void ZoomForm_Activated(object sender, System.EventArgs e)
        {
            // Runs on every activation, including after a redisplay. The detail buttons appear
            // only when detail columns are configured, and Restore and Export follow their
            // Criteria switches.
            this.btnExpand.Visibility = this._search.Criteria.DetailColumns.Count > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.btnCollapse.Visibility = this.btnExpand.Visibility;
            this.btnCollapseAll.Visibility = this.btnExpand.Visibility;
            this.btnRestoreGrid.Visibility = this._search.Criteria.AllowRestoreLayout ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.btnExport.Visibility = this._search.Criteria.AllowExport ? BarItemVisibility.Always : BarItemVisibility.Never;
            // Only the Enquiry and Modify flags are cleared on activation; Add and Cancel keep
            // their values.
            this.EnquiryClicked = false;
            this.ModifyClicked = false;
        }

        /// <summary>
        /// Show settings case on users clicks on settings
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowSettings();
        }

        /// <summary>
        /// Show settings form
        /// </summary>
        private void ShowSettings()
        {
            // The settings form edits the same Search object, so changes it makes to Criteria are
            // seen here straight after ShowDialog returns.
            SearchSettingsForm S = new SearchSettingsForm(this._search);
            S.UseOldZoom = this.UseOldZoom;
            
            //Save visible properties for all columns of master grid
            int i = 0;
            try
            {
                // Grid columns are matched to MasterColumns by position, not by name, and a hidden
                // column is also removed from the search. Going past the end of MasterColumns
                // throws, which is swallowed and leaves the remaining columns untouched.
                foreach (GridColumn G in this.vwLookup.Columns)
                {                    
                    _search.Criteria.MasterColumns[i].Visible = G.Visible;
                    if (G.Visible == false)
                    {
                        _search.Criteria.MasterColumns[i].IncludeInSearch = false;
                    }                    
                    i++;
                }
            }
            catch
            {
            }

            S.ShowDialog();
            this.UseOldZoom = S.UseOldZoom;

            // When grouping is turned off, existing groups are cleared and the group panel is
            // hidden.
            if (!this._search.Criteria.AllowGrouping)
            {
                this.vwLookup.ClearGrouping();
            }

            this.vwLookup.OptionsView.ShowGroupPanel = this._search.Criteria.AllowGrouping;
            if (!this._search.Criteria.AllowGrouping)
            {
                this.vwLookup.ClearGrouping();
            }
            // The settings form sets DataRefreshRequired when a change needs a new query. It is
            // cleared before fetching so the refresh runs once.
            if (_search.Criteria.DataRefreshRequired)
            {            
                _search.Criteria.DataRefreshRequired = false;                
                FetchData(true, true);                
            }
            this.txtSearch.Properties.Buttons[1].Visible = true;
        }

        /// <summary>
        /// Trigger set cancelled event
        /// Cancel button trigger
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SetCancelled();            
        }

        /// <summary>
        /// Track key presses so we detect user hitting escape and closing the form
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">KeyEventArgs</param>
        private void SearchForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches this handler even when the grid or the search
            // box has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.SetCancelled();
            }
        }

        /// <summary>
        /// Form close hook to save the state of the grid and the critera object
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">FormClosingEventArgs</param>
        private void SearchForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {            
            // The layout and window bounds are saved on every close, whatever the outcome.
            this.SaveGridLayout();
            if (this.UseOldZoom)
            {                
                // Shown on every close while UseOldZoom is true, using the confirmation text from
                // Language.
                MessageBox.Show(_search.Language.SettingsConfirmZoomText, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            
            // Any close without a return code, other than Add, counts as a cancel, including the
            // window's close box and Alt+F4.
            if (this._returnCode == String.Empty && !this._addClicked)
            {
                this._cancelClicked = true;
            }
        }

        /// <summary>
        /// Restore the grid layout back to defaults defined by report/newly loaded settings
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnRestoreGrid_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.RestoreGridLayout();
        }

        /// <summary>
        /// Restore the grid layout to the defaults
        /// </summary>
        private void RestoreGridLayout()
        {
            // Grouping is removed first, then columns are put back in collection order and shown
            // or hidden to match MasterColumns, then widths are refitted.
            this.vwLookup.GroupCount = 0;
            //Set Visible Index of all columns back to default
            int i = 0;
            foreach (GridColumn G in this.vwLookup.Columns)
            {
                G.VisibleIndex = i;
                i++;
            }

            //Loop through all columns in the search class and apply isVisible state from returned settings
            foreach (SearchColumn S in this._search.Criteria.MasterColumns)
            {
                this.vwLookup.Columns[S.FieldName].Visible = S.Visible;                
            }
            
            this.vwLookup.BestFitColumns();
        }

        /// <summary>
        /// Collapse the detail grid based on current focused row in master grid
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ItemClickEventArgs</param>
        private void btnCollapse_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.CollapseMasterRow();
        }

        /// <summary>
        /// Track focused row change in master grid
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">FocusedRowChangedEventArgs</param>		
		private void vwLookup_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
            // Outside grid-filter mode, moving onto the last row fetches the next batch. The
            // FetchingData check keeps focus changes made during a fetch from starting another
            // one.
            if(!this._search.FetchingData && !this._search.Criteria.UseGridFilter)
                this.FetchMoreRecords();

			// Collapse applies only to an expanded data row that already has detail rows, and
			// Expand only to a data row that is not expanded.
			this.btnCollapse.Enabled = !this.vwLookup.IsMasterRowEmpty(e.FocusedRowHandle) && this.vwLookup.GetMasterRowExpanded(e.FocusedRowHandle) && !this.vwLookup.IsGroupRow(e.FocusedRowHandle);
			this.btnExpand.Enabled = !this.vwLookup.GetMasterRowExpanded(e.FocusedRowHandle) && !this.vwLookup.IsGroupRow(e.FocusedRowHandle);
		}

        /// <summary>
        /// Change of focus causes new query to occur to fetch more records from database
        /// </summary>
        private void FetchMoreRecords()
        {            
            // Only the last row triggers a fetch. loadingRecords stops row changes and text-driven
            // searches while FetchNextN appends rows to _dtMain.
            if (this.vwLookup.IsLastRow)
            {
                this.loadingRecords = true;
                this.ShowWaitForm(this._search.Language.QueryingDatabaseText, this._search.Language.PleaseWaitText);
                this._search.FetchNextN(this._dtMain);
                this.loadingRecords = false;
                this.splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Block scrolling when loading records so that the spaces between dataset
        /// row count and actual active row count increases to avoid the 
        /// bouncing scrollbar
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RowAllowEventArgs</param>
        private void vwLookup_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {
            // Refusing to leave the row while rows are being appended keeps focus where it is, so
            // the scrollbar does not jump as the row count grows.
            if (this.loadingRecords) e.Allow = false;
        }

        /// <summary>
        /// Export the grid to excel
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Helper is disposed when the export finishes. All export dialog texts come from
            // Language.
            using (Helper H = new Helper())
            {
                H.ExportGrid(this.grdLookup, this.vwLookup, this._search.Language.ExportFilter, this._search.Language.ExportTitle, this._search.Language.ExportSuccessCaption, this._search.Language.ExportSuccessText, this._search.Language.UnableToOpenFileText);
            }
        }

        /// <summary>
        /// Row change event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void vwLookup_RowCountChanged(object sender, System.EventArgs e)
        {
            // The "{0}" placeholder is replaced with the data row count, so "Showing {0} records"
            // with 250 rows reads "Showing 250 records".
            this.lblFoundRecs.Text = _search.Language.ShowingRecordsText.Replace("{0}", this.vwLookup.DataRowCount.ToString());
        }

        /// <summary>
        /// Load all records
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnShowAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.LoadAllRecords();
        }

        /// <summary>
        /// Expand all groups in the header
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnExpandAllGroups_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.vwLookup.ExpandAllGroups();
        }

        /// <summary>
        /// On grouping changed, enable/dsiable grouping buttons based on whether grouping is applicable and exists            
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void vwLookup_EndGrouping(object sender, System.EventArgs e)
        {
            // The group buttons are enabled only while at least one grouping column exists, and
            // are updated after each change of grouping.
            this.btnExpandAllGroups.Enabled = vwLookup.GroupCount > 0;
            this.btnCollapseAllGroups.Enabled = this.btnExpandAllGroups.Enabled;
        }

        /// <summary>
        /// Collapse all groups in the header
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnCollapseAllGroups_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.vwLookup.CollapseAllGroups();
        }

        /// <summary>
        /// Track expanding of master grid rows        
        /// </summary>        
        private void vwLookup_MasterRowExpanding(object sender, MasterRowCanExpandEventArgs e)
        {
            // When the user opens a row through the grid's own button, a row whose detail is not
            // loaded yet has its native expand cancelled. ExpandMasterRow then loads the rows and
            // expands it, and the expanding flag keeps that second expand from coming back here.
            if (!expanding)
            {
                if (this.vwLookup.IsMasterRowEmpty(e.RowHandle))
                {
                    e.Allow = false;
                    ExpandMasterRow();
                }
                else
                {
                    this.btnExpand.Enabled = false;
                    this.btnCollapse.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Track whether master rows are hiden by user
        /// </summary>        
        private void vwLookup_MasterRowCollapsing(object sender, MasterRowCanExpandEventArgs e)
        {
            // A user collapse is cancelled and replayed through CollapseMasterRow. Its collapsing
            // flag sends the replayed event to the else branch, so the buttons stay consistent.
            // During Collapse All both branches are skipped.
            if (!collapsingAll)
            {
                if (!collapsing)
                {
                    e.Allow = false;
                    CollapseMasterRow();
                }
                else
                {
                    this.btnExpand.Enabled = true;
                    this.btnCollapse.Enabled = false;
                }
            }
        }
        #endregion                        
        #endregion

        private void SearchForm_Resize(object sender, System.EventArgs e)
        {

        }

		private void vwLookup_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{				
		}

		private void vwLookup_DoubleClick(object sender, System.EventArgs e)
		{				
		}

        private void vwLookup_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {	
			// HighPriority makes these colours win over the view's odd and even row appearances.
			// The parity test uses the row handle, so handle 4 and group handle -2 get Grey2,
			// while handle 3 and group handle -1 get White.
			e.HighPriority = true;
			if (e.RowHandle % 2 == 0)
			{	
				e.Appearance.BackColor = Colors.Grey2;
			}	
			else
			{
				e.Appearance.BackColor = Colors.White;
			}	

			//Override selected color		
			DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
			// Selected rows are repainted with LightBlue after the stripe colour is chosen, so
			// selection always shows over the stripes.
			if (view.IsRowSelected(e.RowHandle))
			{							
				e.Appearance.BackColor = Colors.LightBlue;
			}
        }        

        private void txtSearch_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

		private void txtSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds non-control components; base.Dispose releases the controls added to
            // the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the ribbon, grid and search panel and wires every handler above. KeyPreview
        /// makes the form see Escape first. The Delete-style button is added first (index 0) and
        /// the OK button second (index 1), matching txtSearch_ButtonClick.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForm));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnEnquiry = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.btnAdd = new DevExpress.XtraBars.BarButtonItem();
            this.btnModify = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnExpand = new DevExpress.XtraBars.BarButtonItem();
            this.btnCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnRestoreGrid = new DevExpress.XtraBars.BarButtonItem();
            this.btnCollapse = new DevExpress.XtraBars.BarButtonItem();
            this.btnExport = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnExpandAllGroups = new DevExpress.XtraBars.BarButtonItem();
            this.btnCollapseAllGroups = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.grpObjectActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.grpGridActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.grpSearchOptions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.grpStandard = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm2), true, true, DevExpress.XtraSplashScreen.SplashFormStartPosition.Manual, new System.Drawing.Point(0, 0));
            this.vwStores = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdLookup = new DevExpress.XtraGrid.GridControl();
            this.vwLookup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txtSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.lblSearch = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblFoundRecs = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwStores)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnEnquiry,
            this.btnClose,
            this.btnAdd,
            this.btnModify,
            this.btnSelect,
            this.barButtonItem1,
            this.btnExpand,
            this.btnCollapseAll,
            this.btnSettings,
            this.btnRestoreGrid,
            this.btnCollapse,
            this.btnExport,
            this.btnShowAll,
            this.btnExpandAllGroups,
            this.btnCollapseAllGroups});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ribbonControl1.MaxItemId = 8;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemProgressBar2,
            this.repositoryItemCheckEdit1,
            this.repositoryItemSpinEdit1,
            this.repositoryItemCheckEdit2});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1148, 94);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonItem1);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnEnquiry
            // 
            this.btnEnquiry.Caption = "@<F5> Enquiry@";
            this.btnEnquiry.Id = 1;
            this.btnEnquiry.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.btnEnquiry.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Enquire_New;
            this.btnEnquiry.Name = "btnEnquiry";
            this.btnEnquiry.ShortcutKeyDisplayString = "F5";
            this.btnEnquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEnquiry_ItemClick);
            // 
            // btnClose
            // 
            this.btnClose.Caption = "@Exit@";
            this.btnClose.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClose.Glyph")));
            this.btnClose.Id = 2;
            this.btnClose.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X));
            this.btnClose.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.ShortcutKeyDisplayString = "Alt+X";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Caption = "@<F6> Add@";
            this.btnAdd.Glyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.information;
            this.btnAdd.Id = 10;
            this.btnAdd.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F6);
            this.btnAdd.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Add;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ShortcutKeyDisplayString = "F6";
            this.btnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAdd_ItemClick);
            // 
            // btnModify
            // 
            this.btnModify.Caption = "@<F7> Modify@";
            this.btnModify.Id = 13;
            this.btnModify.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F7);
            this.btnModify.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Edit;
            this.btnModify.Name = "btnModify";
            this.btnModify.ShortcutKeyDisplayString = "F7";
            this.btnModify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnModify_ItemClick);
            // 
            // btnSelect
            // 
            this.btnSelect.Caption = "@Select Current Item@";
            this.btnSelect.Id = 32;
            this.btnSelect.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Enter));
            this.btnSelect.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Select;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelect_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 40;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // btnExpand
            // 
            this.btnExpand.Caption = "@Expand Details";
            this.btnExpand.Id = 41;
            this.btnExpand.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D));
            this.btnExpand.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Expand;
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExpand_ItemClick);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.Caption = "@Collapse All Details\r\n";
            this.btnCollapseAll.Id = 42;
            this.btnCollapseAll.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.D))));
            this.btnCollapseAll.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Collapse_All;
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.ShortcutKeyDisplayString = "Alt+D";
            this.btnCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCollapseAlll_ItemClick);
            // 
            // btnSettings
            // 
            this.btnSettings.Caption = "@Settings@";
            this.btnSettings.Id = 54;
            this.btnSettings.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.btnSettings.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Settings;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSettings_ItemClick);
            // 
            // btnRestoreGrid
            // 
            this.btnRestoreGrid.Caption = "@Restore Grid Layout@";
            this.btnRestoreGrid.Id = 1;
            this.btnRestoreGrid.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R));
            this.btnRestoreGrid.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Restore_Grid_Layout;
            this.btnRestoreGrid.Name = "btnRestoreGrid";
            this.btnRestoreGrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRestoreGrid_ItemClick);
            // 
            // btnCollapse
            // 
            this.btnCollapse.Caption = "@Collapse Details\r\n";
            this.btnCollapse.Glyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.information;
            this.btnCollapse.Id = 2;
            this.btnCollapse.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D));
            this.btnCollapse.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Collapse;
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCollapse_ItemClick);
            // 
            // btnExport
            // 
            this.btnExport.Caption = "@Export to Excel@";
            this.btnExport.Id = 3;
            this.btnExport.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
            this.btnExport.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Export;
            this.btnExport.Name = "btnExport";
            this.btnExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnShowAll
            // 
            this.btnShowAll.Caption = "@Show All Records@";
            this.btnShowAll.Id = 4;
            this.btnShowAll.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A));
            this.btnShowAll.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Display_All;
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowAll_ItemClick);
            // 
            // btnExpandAllGroups
            // 
            this.btnExpandAllGroups.Caption = "@Expand All Groups\r\n";
            this.btnExpandAllGroups.Id = 5;
            this.btnExpandAllGroups.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G));
            this.btnExpandAllGroups.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Expand_All;
            this.btnExpandAllGroups.Name = "btnExpandAllGroups";
            this.btnExpandAllGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExpandAllGroups_ItemClick);
            // 
            // btnCollapseAllGroups
            // 
            this.btnCollapseAllGroups.Caption = "@Collapse All Groups@";
            this.btnCollapseAllGroups.Id = 7;
            this.btnCollapseAllGroups.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.G))));
            this.btnCollapseAllGroups.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.Collapse_All;
            this.btnCollapseAllGroups.Name = "btnCollapseAllGroups";
            this.btnCollapseAllGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCollapseAllGroups_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.grpObjectActions,
            this.grpGridActions,
            this.grpSearchOptions,
            this.grpStandard});
            this.ribbonPage1.Name = "ribbonPage1";
            // 
            // grpObjectActions
            // 
            this.grpObjectActions.AllowTextClipping = false;
            this.grpObjectActions.ItemLinks.Add(this.btnEnquiry);
            this.grpObjectActions.ItemLinks.Add(this.btnAdd);
            this.grpObjectActions.ItemLinks.Add(this.btnModify);
            this.grpObjectActions.Name = "grpObjectActions";
            this.grpObjectActions.ShowCaptionButton = false;
            this.grpObjectActions.Text = "@Actions";
            // 
            // grpGridActions
            // 
            this.grpGridActions.AllowTextClipping = false;
            this.grpGridActions.ItemLinks.Add(this.btnExpand);
            this.grpGridActions.ItemLinks.Add(this.btnCollapse);
            this.grpGridActions.ItemLinks.Add(this.btnCollapseAll);
            this.grpGridActions.ItemLinks.Add(this.btnExpandAllGroups);
            this.grpGridActions.ItemLinks.Add(this.btnCollapseAllGroups);
            this.grpGridActions.ItemLinks.Add(this.btnRestoreGrid);
            this.grpGridActions.ItemLinks.Add(this.btnShowAll);
            this.grpGridActions.Name = "grpGridActions";
            this.grpGridActions.ShowCaptionButton = false;
            this.grpGridActions.Text = "@Grid Actions@";
            // 
            // grpSearchOptions
            // 
            this.grpSearchOptions.AllowTextClipping = false;
            this.grpSearchOptions.ItemLinks.Add(this.btnSettings);
            this.grpSearchOptions.ItemLinks.Add(this.btnExport);
            this.grpSearchOptions.Name = "grpSearchOptions";
            this.grpSearchOptions.ShowCaptionButton = false;
            this.grpSearchOptions.Text = "@Search Options@";
            // 
            // grpStandard
            // 
            this.grpStandard.AllowTextClipping = false;
            this.grpStandard.ItemLinks.Add(this.btnSelect);
            this.grpStandard.Name = "grpStandard";
            this.grpStandard.ShowCaptionButton = false;
            this.grpStandard.Text = "@Standard Options@";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // repositoryItemProgressBar2
            // 
            this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style5;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.MinValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // vwStores
            // 
            this.vwStores.GridControl = this.grdLookup;
            this.vwStores.Name = "vwStores";
            this.vwStores.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.vwStores.OptionsView.ShowGroupPanel = false;
            this.vwStores.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            // 
            // grdLookup
            // 
            this.grdLookup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdLookup.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdLookup.Location = new System.Drawing.Point(0, 119);
            this.grdLookup.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.grdLookup.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdLookup.MainView = this.vwLookup;
            this.grdLookup.Name = "grdLookup";
            this.grdLookup.Size = new System.Drawing.Size(1147, 393);
            this.grdLookup.TabIndex = 2;
            this.grdLookup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwLookup,
            this.vwStores});
            this.grdLookup.DoubleClick += new System.EventHandler(this.grdLookup_DoubleClick);
            this.grdLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdLookup_KeyDown);
            // 
            // vwLookup
            // 
            this.vwLookup.ActiveFilterEnabled = false;
            this.vwLookup.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.vwLookup.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(88)))), ((int)(((byte)(0)))));
            this.vwLookup.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.vwLookup.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.vwLookup.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.vwLookup.Appearance.DetailTip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.DetailTip.Options.UseFont = true;
            this.vwLookup.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.Empty.Options.UseFont = true;
            this.vwLookup.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.vwLookup.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.EvenRow.Options.UseBackColor = true;
            this.vwLookup.Appearance.EvenRow.Options.UseFont = true;
            this.vwLookup.Appearance.FilterCloseButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.FilterCloseButton.Options.UseFont = true;
            this.vwLookup.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(92)))), ((int)(((byte)(104)))));
            this.vwLookup.Appearance.FilterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.FilterPanel.Options.UseBackColor = true;
            this.vwLookup.Appearance.FilterPanel.Options.UseFont = true;
            this.vwLookup.Appearance.FixedLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.FixedLine.Options.UseFont = true;
            this.vwLookup.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.vwLookup.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.FocusedCell.Options.UseBackColor = true;
            this.vwLookup.Appearance.FocusedCell.Options.UseFont = true;
            this.vwLookup.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.vwLookup.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.vwLookup.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vwLookup.Appearance.FocusedRow.Options.UseFont = true;
            this.vwLookup.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vwLookup.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.vwLookup.Appearance.FooterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.FooterPanel.Options.UseBackColor = true;
            this.vwLookup.Appearance.FooterPanel.Options.UseFont = true;
            this.vwLookup.Appearance.GroupButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.GroupButton.Options.UseFont = true;
            this.vwLookup.Appearance.GroupFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.GroupFooter.Options.UseFont = true;
            this.vwLookup.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.vwLookup.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.GroupPanel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.vwLookup.Appearance.GroupPanel.Options.UseBackColor = true;
            this.vwLookup.Appearance.GroupPanel.Options.UseFont = true;
            this.vwLookup.Appearance.GroupPanel.Options.UseForeColor = true;
            this.vwLookup.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.vwLookup.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.GroupRow.Options.UseBackColor = true;
            this.vwLookup.Appearance.GroupRow.Options.UseFont = true;
            this.vwLookup.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(92)))), ((int)(((byte)(104)))));
            this.vwLookup.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(92)))), ((int)(((byte)(104)))));
            this.vwLookup.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            this.vwLookup.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.vwLookup.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.vwLookup.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.vwLookup.Appearance.HeaderPanel.Options.UseFont = true;
            this.vwLookup.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.vwLookup.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.vwLookup.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.vwLookup.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vwLookup.Appearance.HideSelectionRow.Options.UseFont = true;
            this.vwLookup.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.vwLookup.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.vwLookup.Appearance.HorzLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.HorzLine.Options.UseBackColor = true;
            this.vwLookup.Appearance.HorzLine.Options.UseFont = true;
            this.vwLookup.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.vwLookup.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.OddRow.Options.UseBackColor = true;
            this.vwLookup.Appearance.OddRow.Options.UseFont = true;
            this.vwLookup.Appearance.Preview.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.Preview.Options.UseFont = true;
            this.vwLookup.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.Row.Options.UseFont = true;
            this.vwLookup.Appearance.RowSeparator.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.RowSeparator.Options.UseFont = true;
            this.vwLookup.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.vwLookup.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.vwLookup.Appearance.SelectedRow.Options.UseBackColor = true;
            this.vwLookup.Appearance.SelectedRow.Options.UseFont = true;
            this.vwLookup.Appearance.SelectedRow.Options.UseForeColor = true;
            this.vwLookup.Appearance.TopNewRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.TopNewRow.Options.UseFont = true;
            this.vwLookup.Appearance.VertLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.VertLine.Options.UseFont = true;
            this.vwLookup.Appearance.ViewCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwLookup.Appearance.ViewCaption.Options.UseFont = true;
            this.vwLookup.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vwLookup.GridControl = this.grdLookup;
            this.vwLookup.Name = "vwLookup";
            this.vwLookup.OptionsBehavior.AllowIncrementalSearch = true;
            this.vwLookup.OptionsBehavior.Editable = false;
            this.vwLookup.OptionsDetail.AllowExpandEmptyDetails = true;
            this.vwLookup.OptionsDetail.AllowZoomDetail = false;
            this.vwLookup.OptionsDetail.ShowDetailTabs = false;
            this.vwLookup.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.vwLookup.OptionsMenu.EnableColumnMenu = false;
            this.vwLookup.OptionsSelection.UseIndicatorForSelection = false;
            this.vwLookup.OptionsView.EnableAppearanceEvenRow = true;
            this.vwLookup.OptionsView.EnableAppearanceOddRow = true;
            this.vwLookup.OptionsView.ShowGroupPanel = false;
            this.vwLookup.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.vwLookup_RowStyle);
            this.vwLookup.MasterRowExpanding += new DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventHandler(this.vwLookup_MasterRowExpanding);
            this.vwLookup.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.vwLookup_MasterRowExpanded);
            this.vwLookup.MasterRowCollapsing += new DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventHandler(this.vwLookup_MasterRowCollapsing);
            this.vwLookup.TopRowChanged += new System.EventHandler(this.vwLookup_TopRowChanged);
            this.vwLookup.EndGrouping += new System.EventHandler(this.vwLookup_EndGrouping);
            this.vwLookup.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.vwLookup_FocusedRowChanged);
            this.vwLookup.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.vwLookup_BeforeLeaveRow);
            this.vwLookup.ColumnFilterChanged += new System.EventHandler(this.vwLookup_ColumnFilterChanged);
            this.vwLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwLookup_KeyDown);
            this.vwLookup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vwLookup_KeyPress);
            this.vwLookup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vwLookup_MouseDown);
            this.vwLookup.DoubleClick += new System.EventHandler(this.vwLookup_DoubleClick);
            this.vwLookup.RowCountChanged += new System.EventHandler(this.vwLookup_RowCountChanged);
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(106, 3);
            this.txtSearch.MenuManager = this.ribbonControl1;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtSearch.Properties.Appearance.Options.UseFont = true;
            this.txtSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Delete), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.OK)});
            this.txtSearch.Size = new System.Drawing.Size(176, 22);
            this.txtSearch.TabIndex = 6;
            this.txtSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSearch_ButtonClick);
            this.txtSearch.EditValueChanged += new System.EventHandler(this.txtSearch_EditValueChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblSearch.Location = new System.Drawing.Point(5, 7);
            this.lblSearch.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(63, 15);
            this.lblSearch.TabIndex = 8;
            this.lblSearch.Text = "Search for:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblFoundRecs);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.lblSearch);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 94);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1148, 28);
            this.panel1.TabIndex = 10;
            // 
            // lblFoundRecs
            // 
            this.lblFoundRecs.AutoSize = true;
            this.lblFoundRecs.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblFoundRecs.Location = new System.Drawing.Point(290, 7);
            this.lblFoundRecs.Name = "lblFoundRecs";
            this.lblFoundRecs.Size = new System.Drawing.Size(116, 15);
            this.lblFoundRecs.TabIndex = 9;
            this.lblFoundRecs.Text = "Showing 100 records";
            // 
            // SearchForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1148, 513);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grdLookup);
            this.Controls.Add(this.ribbonControl1);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MinimizeBox = false;
            this.Name = "SearchForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZoomForm";
            this.Activated += new System.EventHandler(this.ZoomForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchForm_FormClosing);
            this.Load += new System.EventHandler(this.SearchForm_Load);
            this.Shown += new System.EventHandler(this.SearchForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchForm_KeyDown);
            this.Resize += new System.EventHandler(this.SearchForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwStores)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
