/*
 * A TabControl that paints itself completely. The constructor turns on owner drawing and
 * double-buffered user painting. OnPaint calls DrawControl, which fills the surface with Grey1 and
 * then calls DrawTab for each tab in index order. DrawTab fills the selected tab white and extends
 * it further down, fills the other tabs Grey2, draws an optional ImageList icon at the left and
 * centres the title, which is bold when selected. BackColor is fixed to Grey1. Alt mnemonics
 * select tabs by their text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace CashbookImport.Controls
{
    public class ThemedTabControl : System.Windows.Forms.TabControl
    {
        /// <summary>
        /// When true, titles underline their mnemonic character. When false, the prefix marks are
        /// hidden.
        /// </summary>
        bool FlagControl;
        Color Grey2 = Color.FromArgb(230, 232, 236);
        Color Grey1 = Color.FromArgb(244, 245, 248);
		Color SelectedTabColor = Color.White;

        public ThemedTabControl()
		: base() 
		{
			this.DrawMode = TabDrawMode.OwnerDrawFixed;
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// The getter always returns Grey1 and the setter ignores the value given, so callers
        /// cannot change the background.
        /// </summary>
        public override Color BackColor {
            get { return Grey1; }
            set { base.BackColor = Grey1; }
        }

        /// <summary>
        /// The first tab whose text has a matching mnemonic is selected and the control is focused.
        /// Returning true marks the key as handled.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode) {
            foreach (TabPage tab in TabPages)
            {
                if (Control.IsMnemonic(charCode, tab.Text))
                {
					SelectedTab = tab;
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

		/// <summary>
		/// The background is cleared first, so the tabs drawn after it stay visible.
		/// </summary>
		internal void DrawControl(Graphics g)
		{
			if (!Visible)
			{
				return;
			}

			VisualStyleRenderer tabPanelRenderer = new VisualStyleRenderer(VisualStyleElement.Tab.Pane.Normal);

			Rectangle tabControlRectangle = ClientRectangle;
			Rectangle tabPageRectangle = DisplayRectangle;			
			tabPageRectangle.Y++;
			tabPageRectangle.Width++;

			int borderWidth = SystemInformation.Border3DSize.Width;
			tabPageRectangle.Inflate(borderWidth, borderWidth);

			PaintBackground(g, tabPageRectangle, Grey1);

			// draw tabs
			for (int index = 0; index < TabCount; index++)
			{
				DrawTab(g, TabPages[index], index);
			}
		}

		internal void DrawTab(Graphics g, TabPage tabPage, int nIndex)
		{
			var bounds = GetTabRect(nIndex);
			// A float copy used only to lay out the title. The image step moves its left edge to
			// the right.
			var bounds2 = (RectangleF)GetTabRect(nIndex);

			// The fill rectangle is one pixel lower and one narrower than the tab, and the first
			// tab is also inset on the left. This leaves the renderer's edge lines visible.
			// Example: a tab at (2,2,80,20) gives (2,3,79,20), and for index 0 it gives
			// (3,3,78,20).
			var boundsW = bounds;
			boundsW.Y += 1;
			boundsW.Width -= 1;

			if (nIndex == 0)
			{
				boundsW.Width -= 1;
				boundsW.X += 1;
			}
			
			bool selected = (SelectedIndex == nIndex);
			VisualStyleRenderer tabPanelRenderer = new VisualStyleRenderer(VisualStyleElement.Tab.Pane.Normal);
			VisualStyleRenderer tabRenderer = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);

			if (selected)
			{
				// The selected tab extends 10 pixels down, while other tabs extend only 2, so the
				// selected tab stands out from the strip.
				bounds.Height += 10;
				bounds.Y += 1;

				boundsW.Height += 10;
				boundsW.Y += 1;
				var tabRenderer0 = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Normal);
				tabRenderer0.DrawBackground(g, bounds);

				g.FillRectangle(new SolidBrush(this.SelectedTabColor), boundsW);
				tabRenderer0.DrawEdge(g, bounds, Edges.Diagonal,  EdgeStyle.Sunken, EdgeEffects.Flat);
			}
			else
			{
				bounds.Y += 1;
				bounds.Height += 2;

				boundsW.Y += 1;
				tabRenderer = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);
				tabRenderer.DrawBackground(g, bounds);

				g.FillRectangle(new SolidBrush (Grey2), boundsW);
				tabRenderer.DrawEdge(g, bounds, Edges.Diagonal, EdgeStyle.Sunken, EdgeEffects.Flat);
			}

			// draw image
			if (tabPage.ImageIndex >= 0 && ImageList != null && ImageList.Images[tabPage.ImageIndex] != null)
			{
				// The icon sits 8 pixels from the tab's left edge, and the title starts 2 pixels
				// after it. Example: a 16-pixel image gives a left margin of 8+16+2 = 26.
				const int space1 = 8;
				const int space2 = 2;
				Image image = ImageList.Images[tabPage.ImageIndex];
				Rectangle rectImage = new Rectangle(bounds.X + space1, bounds.Y + 1, image.Width, image.Height);
				float leftMargin = Convert.ToSingle(space1 + image.Width + space2);
				// Centres the icon vertically. Example: a selected tab 30 pixels tall with a
				// 16-pixel image gives Y = bounds.Y + 1 + 7.
				rectImage.Y += (bounds.Height - image.Height) / 2;
				bounds2.X += leftMargin;
				bounds2.Width -= leftMargin;
				g.DrawImage(image, rectImage);
			}
			// draw title
			var stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			if(FlagControl)
			{
				stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			}
			else
			{
				stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
			}
			Brush brush = null;
			brush = new SolidBrush(tabPage.ForeColor);
			if (selected)
			{
				// Bold is derived from the control's Font, not the page's, while the colour comes
				// from the page's ForeColor.
				var selectedTabFont = new Font(this.Font, FontStyle.Bold);
				g.DrawString(tabPage.Text, selectedTabFont, brush, bounds2, stringFormat);
			}
			else
				g.DrawString(tabPage.Text, Font, brush, bounds2, stringFormat);
		}

		protected void PaintBackground(Graphics graphics, Rectangle clipRect, Color color)
		{
			// Clear does not use clipRect, so the area filled is not limited to the page rectangle
			// passed in.
			graphics.Clear(color);
		}
    }
}
