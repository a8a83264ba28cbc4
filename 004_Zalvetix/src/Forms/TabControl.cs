/*
 * Owner-draws a top-aligned tab strip in greys, marking the selected tab with a white face and a
 * blue top edge. OnPaint draws the themed page pane through DrawControl, which pads the per-tab
 * lists and calls DrawTab for each tab. Mouse moves bypass the paint cycle: OnMouseMove and
 * OnMouseLeave draw onto a Graphics from CreateGraphics. They switch single tabs between
 * DrawTabHover and DrawTab and record each choice in hoverStates, so a tab is redrawn only when
 * its state flips.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Zalvetix.Forms
{
    public class TabControl : System.Windows.Forms.TabControl
    {
        #region Fields
        /// <summary>
        /// While false, its default value, tab text hides the mnemonic underline. When true, both
        /// draw methods show it.
        /// </summary>
        private bool FlagControl;
        private Color TabControlColor = Colors.Grey2;

        /// <summary>
        /// One flag per tab position, true while that tab shows the hover look. DrawControl and
        /// OnMouseMove only ever append entries, and OnMouseLeave indexes the list without growing
        /// it, relying on those calls having run first.
        /// </summary>
        private List<bool> hoverStates = new();
        /// <summary>
        /// DrawControl pads it with zeros up to TabCount, and CalculateTabLocation sums its
        /// entries.
        /// </summary>
        private List<int> _tabWidths = new();
        #endregion
        
        #region Constructors
        public TabControl()
        {
            // UserPaint hands all drawing to OnPaint, and AllPaintingInWmPaint with DoubleBuffer
            // paints offscreen in one pass to cut flicker. ResizeRedraw repaints on every resize.
            // SupportsTransparentBackColor lets the BackColor setter below store Transparent.
            DrawMode = TabDrawMode.OwnerDrawFixed;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The 36-pixel height is the band OnMouseMove treats as the tab row.
            ItemSize = new Size(96, 36);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Tabs stay on top whatever is assigned, which the hover test in OnMouseMove needs because
        /// it measures from the control's top edge.
        /// </summary>
        public new TabAlignment Alignment
        {
            get => TabAlignment.Top;

            set => base.Alignment = TabAlignment.Top;
        }

        /// <summary>
        /// Reports and stores Transparent whatever is assigned.
        /// </summary>
        public override Color BackColor
        {
            get => Color.Transparent;

            set => base.BackColor = Color.Transparent;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Scans pages in order, then selects and focuses the first whose Text marks charCode as
        /// its mnemonic, such as "&amp;General" for G. Returning true consumes the key, and false
        /// leaves it to other controls.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            foreach (TabPage t in TabPages)
            {
                if (IsMnemonic(charCode, t.Text))
                {
                    SelectedTab = t;
                    Focus();
                    return true;
                }
            }
            return false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawControl(e.Graphics);
        }

        internal void DrawControl(Graphics g)
        {
            if (!Visible)
                return;

            // The VisualStyleRenderer constructor throws when visual styles are off, so this
            // painting requires them.
            VisualStyleRenderer rend = new VisualStyleRenderer(VisualStyleElement.Tab.Pane.Normal);
            Rectangle clientRect = ClientRectangle;
            Rectangle pageBounds = DisplayRectangle;
            pageBounds.Y++;
            pageBounds.Width++;
            int borderWidth = SystemInformation.Border3DSize.Width;
            // Grows the page rectangle out to the pane frame. With DisplayRectangle (4,40,192,156)
            // and a 3D border width of 2, the nudges give (4,41,193,156) and Inflate gives
            // (2,39,197,160).
            pageBounds.Inflate(borderWidth, borderWidth);
            rend.DrawBackground(g, pageBounds);

            // A band 3 pixels tall that starts 2 pixels above the pane's top and is 2 pixels
            // narrower, filled Grey4 below as the line under the tabs.
            Rectangle coloredRect = pageBounds;
            coloredRect.Height = 3;
            coloredRect.Y -= 2;
            coloredRect.Width -= 2;

            // Shrinks the rectangle by 1 horizontally and 2 vertically per side, shifts it left
            // one and narrows it one more, giving the page's Grey4 outline.
            pageBounds.Inflate(-1, -2);
            pageBounds.X--;
            pageBounds.Width--;
            g.DrawRectangle(new Pen(new SolidBrush(Colors.Grey4)), pageBounds);
            g.FillRectangle(new SolidBrush(Colors.Grey4), coloredRect);

            // Each pass adds at most one entry to each list, so entry i exists by the time tab i
            // is drawn.
            for (int i = 0; i < TabCount; i++)
            {
                if (_tabWidths.Count() < TabCount)
                {
                    _tabWidths.Add(0);
                }

                if (hoverStates.Count < TabCount)
                {
                    hoverStates.Add(false);
                }
                DrawTab(g, TabPages[i], i);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Draws straight onto the window outside WM_PAINT for immediate feedback. The using
            // statement disposes the Graphics when the handler returns.
            using var graphics = CreateGraphics();
            while (hoverStates.Count < TabPages.Count)
            {
                hoverStates.Add(false);
            }
            // Only positions inside the top ItemSize.Height band count. Below it no flag changes,
            // and hover looks clear when the pointer crosses out of a tab sideways or leaves the
            // control.
            if (e.Y < ItemSize.Height)
            {
                for (int i = 0; i < TabPages.Count; i++)
                {
                    var rectangle = GetTabRect(i);
                    // The hit area is the tab less 2 pixels per side: a tab at X=2, Width=96
                    // matches 4 ≤ e.X ≤ 96. The selected tab is never hover-drawn, and a tab
                    // already flagged is not redrawn on each move.
                    rectangle.Inflate(-2, 0);
                    if (e.X >= rectangle.X && e.X <= rectangle.X + rectangle.Width && SelectedIndex != i && !hoverStates[i])
                    {
                        hoverStates[i] = true;
                        DrawTabHover(graphics, TabPages[i], i);
                    }
                    else if (e.X < rectangle.X || e.X > (rectangle.X + rectangle.Width))
                    {
                        if (SelectedIndex != i && hoverStates[i])
                        {
                            hoverStates[i] = false;
                            DrawTab(graphics, TabPages[i], i);
                        }
                    }
                }
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            using var graphics = CreateGraphics();
            for (int i = 0; i < TabPages.Count; i++)
            {
                // Restores every hover-flagged tab that is not selected to its normal drawing.
                if (SelectedIndex != i && hoverStates[i])
                {
                    hoverStates[i] = false;
                    DrawTab(graphics, TabPages[i], i);
                }
            }
        }

        internal void DrawTabHover(Graphics g, TabPage tabPage, int nIndex)
        {
            // Uses the tab rectangle without DrawTab's 2-pixel inset, so the hover paint spans the
            // full tab.
            Rectangle tabBounds = GetTabRect(nIndex);
            RectangleF tabTextArea = tabBounds;

            Rectangle coloredRect = tabBounds;
            coloredRect.Y += 1;
            coloredRect.Width -= 1;
            bool selected = SelectedIndex == nIndex;
            VisualStyleRenderer rend = new VisualStyleRenderer(VisualStyleElement.Tab.Pane.Normal);
            VisualStyleRenderer backRend = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);
            //if the item is not selected but hovering 
            if (!selected)
            {
                // Both branches share one geometry: a tab at (2,2,96,36) gives tabBounds
                // (2,3,96,34) and coloredRect (1,3,97,34), so the fill covers the themed
                // background drawn just before it. Only the color differs, Grey4 for hover and
                // Grey2 for selected.
                tabBounds.Y += 1;
                tabBounds.Height -= 2;
                coloredRect.Height -= 2;
                coloredRect.Width += 2;
                coloredRect.X -= 1;

                VisualStyleRenderer bakcground = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);
                bakcground.DrawBackground(g, tabBounds);
                g.FillRectangle(new SolidBrush(Colors.Grey4), coloredRect);
            }
            else
            {
                tabBounds.Y += 1;
                tabBounds.Height -= 2;
                coloredRect.Height -= 2;
                coloredRect.Width += 2;
                coloredRect.X -= 1;

                VisualStyleRenderer backGround = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);
                backGround.DrawBackground(g, tabBounds);
                g.FillRectangle(new SolidBrush(Colors.Grey2), coloredRect);
            }

            // Places the icon 8 pixels in from the left and centers it vertically. A 16-pixel icon
            // in a 34-pixel tab lands 1 + 9 = 10 pixels below tabBounds.Y, and the text area then
            // starts 8 + 16 + 2 = 26 pixels further right.
            if (tabPage.ImageIndex >= 0 && ImageList != null && ImageList.Images[tabPage.ImageIndex] != null)
            {
                int iconLeftPadding = 8;
                int iconTextSpacing = 2;

                Image image = ImageList.Images[tabPage.ImageIndex];
                Rectangle imageRect = new Rectangle(tabBounds.X + iconLeftPadding, tabBounds.Y + 1, image.Width, image.Height);
                float imagePadding = iconLeftPadding + image.Width + iconTextSpacing;

                imageRect.Y += (tabBounds.Height - image.Height) / 2;
                tabTextArea.X += imagePadding;
                tabTextArea.Width -= imagePadding;
                g.DrawImage(image, imageRect);
            }
            // Centers the text both ways in the text area, which keeps the tab's height from
            // before the adjustments above.
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            if (FlagControl == true)
            {
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            }
            else
            {
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
            }
            //draws the text for the tab
            Brush _fontColorSelected = null;
            _fontColorSelected = new SolidBrush(tabPage.ForeColor);
            // Selected text uses the page's ForeColor and other tabs a fixed RGB color, both drawn
            // in the control's Font.
            Brush _fontColorUnSelected = new SolidBrush(Color.FromArgb(88, 93, 105));
            if (selected)
            {
                Font font = new Font(Font, FontStyle.Bold);
                g.DrawString(tabPage.Text, Font, _fontColorSelected, tabTextArea, stringFormat);
            }
            else
            {
                g.DrawString(tabPage.Text, Font, _fontColorUnSelected, tabTextArea, stringFormat);
            }
        }

        internal void DrawTab(Graphics g, TabPage tabPage, int nIndex)
        {
            Rectangle tabBounds = GetTabRect(nIndex);
            tabBounds.Inflate(-2, 0);
            RectangleF tabTextArea = tabBounds;

            Rectangle coloredRect = tabBounds;
            coloredRect.Y += 1;
            coloredRect.Width -= 1;
            
            bool selected = SelectedIndex == nIndex;
            VisualStyleRenderer backRend = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);
            if (selected)
            {
                tabBounds.Y += 1;
                tabBounds.Height -= 2;
                coloredRect.Height -= 2;
                coloredRect.Width += 2;
                coloredRect.X -= 1;

                VisualStyleRenderer backGround = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);
                backGround.DrawBackground(g, tabBounds);
                g.FillRectangle(new SolidBrush(Colors.Grey2), coloredRect);

                //The border
                tabBounds.Height = tabBounds.Height + 10;
                tabBounds.Width += nIndex * 5;
                // Stretches the selected face 10 pixels taller and raises it by 1. Tab
                // (2,2,96,36), inset to (4,2,92,36), ends as coloredRect (3,2,93,44), reaching 8
                // pixels below the tab's bottom at 38 and into the pane top.
                coloredRect.Height = coloredRect.Height + 10;
                coloredRect.Y -= 1;
                VisualStyleRenderer outline = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Normal);
                outline.DrawBackground(g, coloredRect);
                // The themed Normal part is fully covered by the white fill, leaving a plain white
                // face.
                g.FillRectangle(new SolidBrush(Colors.White), coloredRect);

                // Edge strips of coloredRect are a 2-pixel ActionBlue band on top and 1-pixel
                // Grey4 lines at coloredRect.X - 1 and coloredRect.X - 1 + Width, the last column
                // inside it. For (3,2,93,44), those lines sit at x=2 and x=95.
                Rectangle UpperBorder = coloredRect;
                UpperBorder.Height = 2;
                Rectangle leftBoeder = coloredRect;
                leftBoeder.Width = 1;
                leftBoeder.X -= 1;
                Rectangle rightBorder = leftBoeder;
                rightBorder.X = leftBoeder.X + UpperBorder.Width;

                g.FillRectangle(new SolidBrush(Colors.Grey4), leftBoeder);
                g.FillRectangle(new SolidBrush(Colors.Grey4), rightBorder);
                g.FillRectangle(new SolidBrush(Colors.ActionBlue), UpperBorder);

            }
            else //for the unclicked tab
            {
                tabBounds.Y += 1;
                tabBounds.Height -= 2;
                coloredRect.Height -= 2;
                coloredRect.Width += 2;
                coloredRect.X -= 1;

                VisualStyleRenderer background = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);
                background.DrawBackground(g, tabBounds);
                g.FillRectangle(new SolidBrush(Colors.Grey2), coloredRect);
            }

            #region Write Images
            if (tabPage.ImageIndex >= 0 && ImageList != null && ImageList.Images[tabPage.ImageIndex] != null)
            {
                int iconLeftPadding = 8;
                int iconTextSpacing = 2;

                Image image = ImageList.Images[tabPage.ImageIndex];
                Rectangle imageRect = new Rectangle(tabBounds.X + iconLeftPadding, tabBounds.Y + 1, image.Width, image.Height);
                float imagePadding = iconLeftPadding + image.Width + iconTextSpacing;

                imageRect.Y += (tabBounds.Height - image.Height) / 2;
                tabTextArea.X += imagePadding;
                tabTextArea.Width -= imagePadding;
                g.DrawImage(image, imageRect);
            }
            #endregion

            #region Write Text
            //the below code is for the hot key
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            if (FlagControl == true)
            {
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            }
            else
            {
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
            }
            //draws the text for the tab
            Brush _fontColorSelected = null;
            _fontColorSelected = new SolidBrush(tabPage.ForeColor);
            Brush _fontColorUnSelected = new SolidBrush(Color.FromArgb(88, 93, 105));
            if (selected)
            {
                Font font = new Font(Font, FontStyle.Bold);
                g.DrawString(tabPage.Text, Font, _fontColorSelected, tabTextArea, stringFormat);
            }
            else
            {
                g.DrawString(tabPage.Text, Font, _fontColorUnSelected, tabTextArea, stringFormat);
            }

            #endregion
        }

        /// <summary>
        /// Returns x = 2 plus the widths of all earlier tabs, with y = 2. Widths [96, 80] give
        /// (178, 2) for index 2, and index 0 gives (2, 2). _tabWidths needs at least nIndex
        /// entries.
        /// </summary>
        private Point CalculateTabLocation(int nIndex)
        {
            int width = 2;
            for (int i = 1; i <= nIndex; i++)
            {
                width += _tabWidths[i - 1];
            }
            return new Point(width, 2);
        }
        #endregion
    }
}
