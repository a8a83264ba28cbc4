/*
 * Provides a skinned ribbon dialog that subclasses extend to edit rows of a PastelDataObject
 * through bindingSource1. It tracks unsaved edits and lets the dialog close only when they pass
 * validation or the user declines to keep them. Edits set _dataHasChanged through
 * SetDataHasChanged once the first Activated event has cleared _formLoading. Save & Close runs
 * ValidateAndClose, which marks the dialog validated before closing. Escape, Exit and Save & Close
 * all close through FormClosing and CheckChanges, which may show _saveMessage and cancel the
 * close. The answer is left in CloseDialogResult for the caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using static Sage.Pastel.Partner.Shared.PastelDatabaseConnection;
using Sage.Pastel.Partner.Shared.Properties;

namespace Sage.Pastel.Partner.Shared;

public class EditDialogBase : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// fmNew makes Load capture the first data row and makes Undo leave the table's changes in
    /// place; any other mode lets Undo reject them.
    /// </summary>
    public enum enmFormMode : int
    {
        fmEdit = 0,
        fmNew = 1,
        fmUnknown = 3
    }

    /// <summary>
    ///     Gets or sets the Dialogresult set when the form closes 
    /// </summary>
    public DialogResult CloseDialogResult { get; set; }

    /// <summary>
    /// Set only by the protected constructor; the parameterless one leaves it null, yet
    /// ValidateAndClose, Undo and a new-mode Load all read it.
    /// </summary>
    public PastelDataObject _dataObject;

    public EditDialogBase.enmFormMode _formMode = EditDialogBase.enmFormMode.fmUnknown;

    internal string _saveMessage = string.Empty;

    /// <summary>
    /// In new mode holds the first row returned by GetRows when the form loads.
    /// </summary>
    private DataRow _newDataRow = null;

    /// <summary>
    /// Set by ValidateAndClose just before Close so CheckChanges skips the save prompt for that
    /// close.
    /// </summary>
    private bool _validated = false;

    /// <summary>
    /// Stays true until the first Activated event, so binding updates raised while the form is
    /// being filled do not count as edits.
    /// </summary>
    public bool _formLoading = true;

    internal bool _dataHasChanged = false;

    #region Constructors

    /// <summary>
    /// Skins are registered before InitializeComponent so the designer-built controls pick them up;
    /// the DefaultFont assignment is process-wide and affects every DevExpress control created
    /// afterwards.
    /// </summary>
    public EditDialogBase()
    {
        // Required to set fonts and skins even when in designer
        DoSkinStuff();
        // Initialize Componentns
        this.InitializeComponent();
        // Set font for labels, symbols and textboxes
        DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new System.Drawing.Font("Segoe UI", 8f);
        // Set Default Font for combboxes etc.
        this.Font = new Font("Segoe UI", 9f);
    }

    /// <summary>
    /// saveMessage is the prompt text CheckChanges shows when the dialog closes with unsaved edits.
    /// </summary>
    protected EditDialogBase(string saveMessage, EditDialogBase.enmFormMode formMode, PastelDataObject dataObject)
    {
        // Required to set fonts and skins even when in designer
        DoSkinStuff();
        // Set Form Perameters
        this._formMode = formMode;
        this._dataObject = dataObject;
        this._saveMessage = saveMessage;
        // Initialize Componentns
        this.InitializeComponent();
        // Set font for labels, symbols and textboxes
        DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new System.Drawing.Font("Segoe UI", 8f);
        // Set Default Font for combboxes etc.
        this.Font = new Font("Segoe UI", 9f);
    }

    /// <summary>
    /// Registers the skin assembly, turns on skinned form borders and sets the application-wide
    /// default skin, so later DevExpress forms use it too, not just this one.
    /// </summary>
    private static void DoSkinStuff()
    {
        // Style Stuff
        Assembly assembly = typeof(DevExpress.UserSkins.SkinProject8).Assembly;
        SkinManager.Default.RegisterAssembly(assembly);
        SkinManager.EnableFormSkins();
        UserLookAndFeel.Default.SkinName = "Sage 2017";
    }

    #endregion
    #region Form Events

    protected virtual void ValidateAndClose()
    {
        // EndEdit pushes the pending bound edit into the table first, otherwise ChangedRowCount
        // would miss the field still being typed in.
        bindingSource1.EndEdit();

        // Closes when nothing changed, or when there are changes and ValidateData passes; with
        // changes and a failed validation the dialog stays open.
        if ((_dataObject.ChangedRowCount > 0 && ValidateData()) || _dataObject.ChangedRowCount == 0)
        {
            _validated = true;
            this.Close();
        }
    }

    protected virtual DialogResult CheckChanges()
    {
        // Trace: a validated close returns Yes with edits and No without; an unvalidated close
        // with edits shows the Yes/No/Cancel prompt, and Yes followed by failed validation becomes
        // Cancel, which FormClosing turns into a cancelled close.
        DialogResult res = DialogResult.No;

        if (_dataHasChanged)
            res = DialogResult.Yes;

        if (!_validated)
        {
            bindingSource1.EndEdit();

            if (_dataHasChanged)
            {
                string s = _saveMessage;
                res = System.Windows.Forms.MessageBox.Show(s, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    if (!ValidateData())
                    {
                        res = DialogResult.Cancel;
                    }
                }
            }
        }

        return res;
    }

    /// <summary>
    /// Subclasses override this to check and save; the base returns false, so without an override
    /// Save &amp; Close never closes a dialog with changes and answering Yes to the prompt keeps it
    /// open.
    /// </summary>
    protected virtual bool ValidateData()
    {
        return false;
    }

    public void SetDataHasChanged()
    {
        //
        //	You can't permit the form load code to cause a data changed event!
        //	at best we will save the active record for no reason...
        //
        if (!_formLoading)
        {
            _dataHasChanged = true;
        }
    }

    /// <summary>
    /// The current edit is cancelled and errors cleared; in new mode RejectChanges is skipped,
    /// since on a row in the Added state it would remove that row. _validated is not reset here.
    /// </summary>
    protected virtual void Undo()
    {
        dxErrorProvider1.ClearErrors();
        bindingSource1.CancelEdit();
        if (_formMode != EditDialogBase.enmFormMode.fmNew)
            _dataObject.DataTable.RejectChanges();
        _dataHasChanged = false;
    }

    private void EditDialogBase_Load(object sender, System.EventArgs e)
    {
        if (_formMode == EditDialogBase.enmFormMode.fmNew)
        {
            _newDataRow = _dataObject.GetRows()[0];
        }
    }

    private void EditDialogBase_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Stored before the cancel check so the caller can read the user's answer after the dialog
        // closes.
        CloseDialogResult = CheckChanges();
        if (CloseDialogResult == DialogResult.Cancel)
            e.Cancel = true;
    }

    private void EditDialogBase_Activated(object sender, EventArgs e)
    {
        // Fires on every activation; only the first one matters, clearing the loading flag for
        // good.
        _formLoading = false;
    }

    private void EditDialogBase_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // KeyPreview is on, so the form sees Escape before the focused control; Close still goes
        // through the FormClosing prompt.
        if (e.KeyCode == Keys.Escape)
        {
            this.Close();
        }
        if (e.KeyCode == Keys.V && e.Modifiers == Keys.Alt)
        {
            string appVersion = System.Windows.Forms.Application.ProductVersion;
            MessageBox.Show(this.ProductVersion, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    #endregion
    #region Base-level Form Events

    private void btnSaveAndClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        this.ValidateAndClose();
    }

    private void btnUndoAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        this.Undo();
    }

    private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        // Exit closes without validating; unsaved edits still trigger the prompt in FormClosing.
        this.Close();
    }

    #endregion
    #region Auto-generated code from here on

    private System.ComponentModel.IContainer components = null;

    // Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.

    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDialogBase));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.btnUndoAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveAndClose = new DevExpress.XtraBars.BarButtonItem();
            this.btnNew = new DevExpress.XtraBars.BarButtonItem();
            this.btnHide = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.btnAddGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemove = new DevExpress.XtraBars.BarButtonItem();
            this.btnUndoRow = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgButtonGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.bindingSource1 = new System.Windows.Forms.BindingSource();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // ribbonControl1
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnClose,
            this.btnUndoAll,
            this.btnSaveAndClose,
            this.btnNew,
            this.btnHide,
            this.barButtonGroup1,
            this.btnAddGroup,
            this.btnRemove,
            this.btnUndoRow});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 6;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(567, 94);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // btnClose
            this.btnClose.Caption = "@Exit";
            this.btnClose.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClose.Glyph")));
            this.btnClose.Id = 2;
            this.btnClose.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_exit_red1;
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // btnUndoAll
            this.btnUndoAll.Caption = "@Undo All Changes";
            this.btnUndoAll.Glyph = ((System.Drawing.Image)(resources.GetObject("btnUndoAll.Glyph")));
            this.btnUndoAll.Id = 3;
            this.btnUndoAll.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_undo_changes1;
            this.btnUndoAll.Name = "btnUndoAll";
            this.btnUndoAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUndoAll_ItemClick);
            // btnSaveAndClose
            this.btnSaveAndClose.Caption = "@Save && Close";
            this.btnSaveAndClose.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSaveAndClose.Glyph")));
            this.btnSaveAndClose.Id = 4;
            this.btnSaveAndClose.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_save_exit_v2_red1;
            this.btnSaveAndClose.Name = "btnSaveAndClose";
            this.btnSaveAndClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveAndClose_ItemClick);
            // btnNew
            this.btnNew.Caption = "New";
            this.btnNew.Glyph = ((System.Drawing.Image)(resources.GetObject("btnNew.Glyph")));
            this.btnNew.Id = 5;
            this.btnNew.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnNew.LargeGlyph")));
            this.btnNew.Name = "btnNew";
            // btnHide
            this.btnHide.Caption = "Remove";
            this.btnHide.Glyph = ((System.Drawing.Image)(resources.GetObject("btnHide.Glyph")));
            this.btnHide.Id = 6;
            this.btnHide.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnHide.LargeGlyph")));
            this.btnHide.Name = "btnHide";
            // barButtonGroup1
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.Id = 1;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // btnAddGroup
            this.btnAddGroup.Caption = "@New";
            this.btnAddGroup.Glyph = ((System.Drawing.Image)(resources.GetObject("btnAddGroup.Glyph")));
            this.btnAddGroup.Id = 2;
            this.btnAddGroup.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnAddGroup.LargeGlyph")));
            this.btnAddGroup.Name = "btnAddGroup";
            // btnRemove
            this.btnRemove.Caption = "@Remove";
            this.btnRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("btnRemove.Glyph")));
            this.btnRemove.Id = 3;
            this.btnRemove.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnRemove.LargeGlyph")));
            this.btnRemove.Name = "btnRemove";
            // btnUndoRow
            this.btnUndoRow.Caption = "@Undo Row";
            this.btnUndoRow.Glyph = ((System.Drawing.Image)(resources.GetObject("btnUndoRow.Glyph")));
            this.btnUndoRow.Id = 4;
            this.btnUndoRow.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnUndoRow.LargeGlyph")));
            this.btnUndoRow.Name = "btnUndoRow";
            this.btnUndoRow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // ribbonPage1
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgButtonGroup});
            this.ribbonPage1.Name = "ribbonPage1";
            // rpgButtonGroup
            this.rpgButtonGroup.ItemLinks.Add(this.btnSaveAndClose);
            this.rpgButtonGroup.ItemLinks.Add(this.btnUndoAll);
            this.rpgButtonGroup.Name = "rpgButtonGroup";
            this.rpgButtonGroup.ShowCaptionButton = false;
            this.rpgButtonGroup.Text = "@Button Group Text";
            // dxErrorProvider1
            this.dxErrorProvider1.ContainerControl = this;
            // appearance
            this.Appearance.Options.UseFont = true;
            // EditDialogBase
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 497);
            this.Controls.Add(this.ribbonControl1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "EditDialogBase";
            this.ShowIcon = false;
            this.Text = "EditDialogBase";
            this.Activated += new System.EventHandler(this.EditDialogBase_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditDialogBase_FormClosing);
            this.Load += new System.EventHandler(this.EditDialogBase_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditDialogBase_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
    }

    #endregion

    #region Fields
    public DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
    protected DevExpress.XtraBars.BarButtonItem btnSaveAndClose;
    protected DevExpress.XtraBars.BarButtonItem btnClose;
    protected DevExpress.XtraBars.BarButtonItem btnUndoAll;
    protected DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
    /// <summary>
    /// Subclasses bind their editors to this; ValidateAndClose, CheckChanges and Undo commit or
    /// cancel its current edit.
    /// </summary>
    protected System.Windows.Forms.BindingSource bindingSource1;
    private DevExpress.XtraBars.BarButtonItem btnNew;
    private DevExpress.XtraBars.BarButtonItem btnHide;
    private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
    /// <summary>
    /// Public so callers and subclasses can add items; the designer links only Save &amp; Close and
    /// Undo All into it.
    /// </summary>
    public DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgButtonGroup;
    private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
    private DevExpress.XtraBars.BarButtonItem btnAddGroup;
    private DevExpress.XtraBars.BarButtonItem btnRemove;
    private DevExpress.XtraBars.BarButtonItem btnUndoRow;
    #endregion
    #endregion
}
