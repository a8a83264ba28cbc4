// Stand-in for DevExpress WinForms (XtraSplashScreen, XtraWaitForm, XtraTab, XtraVerticalGrid):
// the wait form is a small window shown while a query runs; tabs are a TabControl; the vertical
// grid lists rows of caption and value.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWaitForm
{
    /// <summary>A small window with a caption and a description.</summary>
    public class WaitForm : Form
    {
        private readonly Label _caption = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly Label _description = new Label { Dock = DockStyle.Fill };

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 60);
            Controls.Add(_description);
            Controls.Add(_caption);
        }

        public virtual void SetCaption(string caption) { _caption.Text = caption; }
        public virtual void SetDescription(string description) { _description.Text = description; }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public enum SplashFormStartPosition { Default, Manual }

    /// <summary>Shows the wait form type it was given over its parent form, until CloseWaitForm.</summary>
    public class SplashScreenManager : Component
    {
        private readonly Form _parent;
        private readonly Type _waitFormType;
        private DevExpress.XtraWaitForm.WaitForm _shown;

        /// <summary>
        /// In this stub useFadeIn, useFadeOut and location are ignored, so the form never fades and
        /// never goes to the given point; DevExpress fades the form in and out as asked and uses
        /// the location when the start position is Manual.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut, SplashFormStartPosition startPosition, Point location)
        {
            _parent = parentForm;
            _waitFormType = waitFormType;
            SplashFormStartPosition = startPosition;
        }

        public SplashFormStartPosition SplashFormStartPosition { get; set; }

        /// <summary>
        /// In this stub the form is shown on the calling thread, so it repaints only at the Refresh
        /// calls while that thread is busy; DevExpress runs the wait form on its own thread.
        /// </summary>
        public void ShowWaitForm()
        {
            if (_shown != null) throw new InvalidOperationException("The wait form is already shown.");
            _shown = (DevExpress.XtraWaitForm.WaitForm)Activator.CreateInstance(_waitFormType);
            if (_parent != null && _parent.Visible) { _shown.StartPosition = FormStartPosition.Manual; _shown.Location = new Point(_parent.Left + (_parent.Width - _shown.Width) / 2, _parent.Top + (_parent.Height - _shown.Height) / 2); }
            _shown.Show(_parent != null && _parent.Visible ? _parent : null);
            _shown.Refresh();
        }

        public void SetWaitFormCaption(string caption) { _shown?.SetCaption(caption); _shown?.Refresh(); }
        public void SetWaitFormDescription(string description) { _shown?.SetDescription(description); _shown?.Refresh(); }

        /// <summary>Throws when no wait form is shown.</summary>
        public void CloseWaitForm()
        {
            if (_shown == null) throw new InvalidOperationException("No wait form is shown.");
            _shown.Close();
            _shown.Dispose();
            _shown = null;
        }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }

    public class XtraTabControl : TabControl
    {
        public XtraTabPageCollection TabPages { get; }
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }
        public XtraTabPage SelectedTabPage { get { return (XtraTabPage)SelectedTab; } set { SelectedTab = value; } }
    }

    public class XtraTabPageCollection
    {
        private readonly TabControl _owner;
        internal XtraTabPageCollection(TabControl owner) { _owner = owner; }
        public void AddRange(XtraTabPage[] pages) { _owner.TabPages.AddRange(pages); }
        public void Add(XtraTabPage page) { _owner.TabPages.Add(page); }
        public int Count { get { return _owner.TabPages.Count; } }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    using DevExpress.XtraVerticalGrid.Rows;

    /// <summary>Rows of caption and value, one under the other, shown as a two-column list.</summary>
    public class VGridControl : ListView, ISupportInitialize
    {
        public VGridControl()
        {
            View = View.Details;
            Columns.Add("", 120);
            Columns.Add("", 200);
        }

        public VGridRows Rows { get; } = new VGridRows();

        /// <summary>
        /// In this stub rows appear in the list only when this runs, because it rebuilds the items
        /// from Rows each time; a DevExpress vertical grid shows its rows by itself, and BestFit
        /// only resizes it.
        /// </summary>
        public void BestFit()
        {
            Items.Clear();
            foreach (BaseRow r in Rows) if (r.Visible) Items.Add(new ListViewItem(new[] { r.Properties.Caption, r.Properties.Value?.ToString() ?? "" }));
            AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// These do nothing in this stub; in DevExpress they hold back layout updates until
        /// EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string Caption { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public object Value { get; set; }
    }

    public class BaseRow
    {
        public RowProperties Properties { get; } = new RowProperties();
        public bool Visible { get; set; } = true;
        public string Name { get; set; }
    }

    public class EditorRow : BaseRow { }

    public class VGridRows : List<BaseRow> { }
}
