/*
 * Repaints tool strips and their items in a fixed grey palette, and falls back to
 * ToolStripProfessionalRenderer for parts it does not change. The strip gets a flat fill and a
 * one-pixel line along its bottom edge. Buttons and split buttons turn lighter grey when selected
 * and darker grey when pressed. Menu items are white, or grey when selected.
 */
namespace CashbookImport
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using CashbookImport.Properties;

    public class ToolStripZalvetixRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Numbered roughly from light to dark: Grey2 fills the strip, Grey3 marks selection and
        /// Grey4 marks pressed items and the bottom border.
        /// </summary>
        private Color Grey2 = Color.FromArgb(230, 232, 236);
        private Color Grey3 = Color.FromArgb(214, 217, 223);
        private Color Grey4 = Color.FromArgb(197, 200, 209);
        private Color Grey6 = Color.FromArgb(149, 152, 163);
        private Color Grey10 = Color.FromArgb(30, 34, 40);
        private bool pressed;

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBackground(e);
            Rectangle area = e.AffectedBounds;
            e.Graphics.FillRectangle(new SolidBrush(Grey2), area);
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            Rectangle area = new Rectangle(0, 0, e.Item.Size.Width - 1, e.Item.Size.Height - 1);
            // Grows the rectangle 10 pixels above and below the item so the fill covers its full
            // height.
            area.Inflate(0, 10);

            if (!e.Item.Selected)
            {
                base.OnRenderButtonBackground(e);
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(Grey3), area);
            }

            // Painted after the selected fill, so a pressed button shows Grey4.
            if (e.Item.Pressed)
            {
                e.Graphics.FillRectangle(new SolidBrush(Grey4), area);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBorder(e);

            Rectangle area = e.AffectedBounds;
            // Example: bounds at Y 0 with height 25 give a 1-pixel line at Y 24.
            area.Y += area.Height - 1;
            area.Height = 1;

            e.Graphics.FillRectangle(new SolidBrush(Grey4), area);
        }

        /// <summary>
        /// Clears to the state colour, then draws a drop-down arrow image near the right edge;
        /// pressed overrides selected because it is applied last.
        /// </summary>
        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            Color renderBackgroundColor = Color.Transparent;

            if (e.Item.Selected)
            {
                renderBackgroundColor = Grey3;
                e.Graphics.Clear(renderBackgroundColor);
            }

            if (e.Item.Pressed)
            {
                renderBackgroundColor = Grey4;
                e.Graphics.Clear(renderBackgroundColor);
            }

            Rectangle area = new Rectangle(0, 0, e.Item.Size.Width - 1, e.Item.Size.Height - 1);
            area.Inflate(0, 5);

            e.Graphics.FillRectangle(new SolidBrush(renderBackgroundColor), area);

            VisualStyleRenderer visualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.ComboBox.DropDownButton.Normal);

            // Example: a 22 by 22 item gives area (0, -5, 21, 31), so the 8 by 4 arrow sits at X
            // 9, Y 10.
            Rectangle arrow = new Rectangle(area.X + area.Width - 12, area.Y + (area.Height / 2), 8, 4);
            visualStyleRenderer.DrawImage(e.Graphics, arrow, Resources.dropdown_arrow);

            if (!e.Item.Pressed)
            {
                this.pressed = false;
            }
        }

        /// <summary>
        /// Fills the item's full height, white when not selected and Grey3 when selected.
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (!e.Item.Selected)
            {
                Rectangle area = new Rectangle(0, 0, e.Item.Size.Width - 1, e.Item.Size.Height);
                e.Graphics.FillRectangle(new SolidBrush(Color.White), area);
            }
            else
            {
                Rectangle area = new Rectangle(0, 0, e.Item.Size.Width - 1, e.Item.Size.Height);
                e.Graphics.FillRectangle(new SolidBrush(Grey3), area);
            }
        }
    }
}
