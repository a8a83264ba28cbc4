// Stand-in for DevExpress WinForms (DevExpress.XtraBars, XtraBars.Ribbon): bar items are
// ToolStrip items; a ribbon is a ToolStrip that shows its page's groups, each item a button.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemLink
    {
        internal BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarEditItemLink : BarItemLink
    {
        internal BarEditItemLink(BarEditItem item) : base(item) { }
        public void Focus() { ((BarEditItem)Item).EditorControl?.Focus(); }
        /// <summary>
        /// ShowEditor here does no more than Focus: it focuses the editor control if one is set,
        /// while DevExpress opens the item's in-place editor.
        /// </summary>
        public void ShowEditor() { Focus(); }
    }

    /// <summary>One command of a bar or ribbon; a change of caption, state or visibility shows at once.</summary>
    public class BarItem : Component
    {
        private string _caption = string.Empty;
        private bool _enabled = true;
        private BarItemVisibility _visibility = BarItemVisibility.Always;
        internal event EventHandler Changed;

        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; OnChanged(); } }
        public BarItemVisibility Visibility { get { return _visibility; } set { _visibility = value; OnChanged(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public Image Glyph { get; set; }
        public Image LargeGlyph { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public string ShortcutKeyDisplayString { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public Guid CategoryGuid { get; set; }
        public event ItemClickEventHandler ItemClick;

        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Raises ItemClick as a click on the item would, if it is enabled.</summary>
        public void PerformClick()
        {
            if (Enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this, new BarItemLink(this)));
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarButtonGroup : BarItem { }

    public class BarEditItem : BarItem
    {
        private object _editValue;
        internal Control EditorControl;
        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }
        public object EditValue { get { return _editValue; } set { _editValue = value; EditValueChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler EditValueChanged;
        /// <summary>
        /// Each read builds a new list holding one new link, so two reads never give the same link
        /// objects; in DevExpress this collection holds the links the item has on bars and ribbons.
        /// </summary>
        public List<BarItemLink> Links { get { return new List<BarItemLink> { new BarEditItemLink(this) }; } }
    }

    public class BarItems : List<BarItem> { }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Hidden }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public class RibbonPageGroupItemLinkCollection : List<BarItemLink>
    {
        public BarItemLink Add(BarItem item) { var link = new BarItemLink(item); Add(link); return link; }
    }

    public class RibbonPageGroup : Component
    {
        private string _text = string.Empty;
        private bool _visible = true;
        internal RibbonControl Ribbon;
        public RibbonPageGroupItemLinkCollection ItemLinks { get; } = new RibbonPageGroupItemLinkCollection();
        public string Name { get; set; }
        public string Text { get { return _text; } set { _text = value; Ribbon?.Rebuild(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Ribbon?.Rebuild(); } }
        public bool ShowCaptionButton { get; set; }
        public bool AllowTextClipping { get; set; }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup> { }

    public class RibbonPage : Component
    {
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPageCollection : List<RibbonPage> { }

    public class RibbonQuickAccessToolbar
    {
        public RibbonPageGroupItemLinkCollection ItemLinks { get; } = new RibbonPageGroupItemLinkCollection();
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonRepositoryItems : List<RepositoryItem> { }

    /// <summary>
    /// The ribbon as one ToolStrip: each visible group of the first page shows as a label and its
    /// items as buttons (the large glyph above the caption). Item shortcuts are taken from the form's
    /// keys. A click validates the focused editor first, so its value reaches its binding.
    /// </summary>
    public class RibbonControl : ToolStrip, ISupportInitialize
    {
        private bool _initializing;
        private Form _form;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            GripStyle = ToolStripGripStyle.Hidden;
            ImageScalingSize = new Size(24, 24);
            Items = new BarItems();
        }

        public new BarItems Items { get; }
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public RibbonRepositoryItems RepositoryItems { get; } = new RibbonRepositoryItems();
        /// <summary>
        /// Links added to this toolbar are kept but never shown, and Form_KeyDown does not look at
        /// them; DevExpress shows them in the quick access toolbar.
        /// </summary>
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public BarItem ExpandCollapseItem { get; } = new BarButtonItem();
        public int MaxItemId { get; set; }
        public bool AllowMinimizeRibbon { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public bool ShowCategoryInCaption { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowFullScreenButton { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public void BeginInit() { _initializing = true; }
        public void EndInit() { _initializing = false; Rebuild(); }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (_form != null) _form.KeyDown -= Form_KeyDown;
            _form = FindForm();
            if (_form != null) { _form.KeyPreview = true; _form.KeyDown += Form_KeyDown; }
            Rebuild();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            foreach (BarItem item in AllItems())
            {
                if (item.ItemShortcut != null && item.ItemShortcut.Key == e.KeyData && item.Enabled && item.Visibility != BarItemVisibility.Never)
                {
                    Click(item);
                    e.Handled = true;
                    return;
                }
            }
        }

        private IEnumerable<BarItem> AllItems()
        {
            return Pages.SelectMany(p => p.Groups).SelectMany(g => g.ItemLinks).Select(l => l.Item).Distinct();
        }

        private void Click(BarItem item)
        {
            // As Validate does on Windows (Mono leaves it out): the focused control's bindings are written.
            for (Control c = _form?.ActiveControl; c != null && c != _form; c = c.Parent)
                foreach (Binding b in c.DataBindings) b.WriteValue();
            item.PerformClick();
        }

        internal void Rebuild()
        {
            if (_initializing) return;
            base.Items.Clear();
            // DevExpress gives every page a header that switches to it; here groups of later pages
            // are never shown, though AllItems still covers all pages, so their items' shortcuts
            // work.
            foreach (RibbonPage page in Pages.Take(1))
            {
                foreach (RibbonPageGroup group in page.Groups)
                {
                    group.Ribbon = this;
                    if (!group.Visible) continue;
                    if (base.Items.Count > 0) base.Items.Add(new ToolStripSeparator());
                    foreach (BarItemLink link in group.ItemLinks)
                    {
                        BarItem item = link.Item;
                        item.Changed -= Item_Changed;
                        item.Changed += Item_Changed;
                        if (item.Visibility == BarItemVisibility.Never) continue;
                        // The tool tip is the group's caption and the item's SuperTip is not
                        // shown, where DevExpress shows an item's SuperTip when the pointer rests
                        // on it.
                        var button = new ToolStripButton(item.Caption, item.LargeGlyph ?? item.Glyph)
                        {
                            Enabled = item.Enabled,
                            Tag = item,
                            TextImageRelation = TextImageRelation.ImageAboveText,
                            ToolTipText = group.Text
                        };
                        button.Click += (s, e) => Click(item);
                        base.Items.Add(button);
                    }
                }
            }
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            var item = (BarItem)sender;
            ToolStripItem shown = base.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Tag == item);
            if (shown == null || item.Visibility == BarItemVisibility.Never) { Rebuild(); return; }
            shown.Text = item.Caption;
            shown.Enabled = item.Enabled;
        }
    }
}
