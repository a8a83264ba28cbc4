/*
 * A button that turns off the standard focus cues and draws its own dotted focus rectangle inside
 * the visual-style content area. The focus and click handlers switch the flat border between 1 and
 * 2 pixels and re-centre the text. The mouse handlers swap the background to the flat mouse-over
 * colour and back, keeping a border that matched the background hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace CashbookImport.Controls
{
    public class NoFocusCueButton : Button
    {
        /// <summary>
        /// Returning false suppresses the default dotted focus rectangle; OnPaint draws its own
        /// instead.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }

        Color _dottedBorderColor = Color.FromArgb(174, 177, 187);
        private Color _BackColor;

        VisualStyleRenderer renderer;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // FlatAppearance settings only show when FlatStyle is Flat. After a click the border
            // is 2 pixels.
            this.FlatAppearance.BorderSize = 2;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.FlatAppearance.BorderSize = 1;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.FlatAppearance.BorderSize = 2;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The background in place before hovering is kept in _BackColor so MouseLeave can
            // restore it; it only holds a meaningful value between an enter and the next leave.
            _BackColor = this.BackColor;
            // A border in the background colour is invisible. It moves to the mouse-over colour as
            // well, so it stays invisible on the new background, and MouseLeave reverses this.
            if (this.BackColor == this.FlatAppearance.BorderColor)
                this.FlatAppearance.BorderColor = this.FlatAppearance.MouseOverBackColor;
            this.BackColor = this.FlatAppearance.MouseOverBackColor;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.BackColor = _BackColor;
            if (this.FlatAppearance.BorderColor == this.FlatAppearance.MouseOverBackColor)
                this.FlatAppearance.BorderColor = this.BackColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //draw focus rectangle
            if (Focused && Application.RenderWithVisualStyles)
            {
                if (renderer == null)
                {
                    VisualStyleElement element = VisualStyleElement.Button.PushButton.Normal;
                    renderer = new VisualStyleRenderer(element.ClassName, element.Part, 1);
                }

                Rectangle r = renderer.GetBackgroundContentRectangle(e.Graphics, new Rectangle(0, 0, this.Width, this.Height));
                // Trimmed by one pixel so the right and bottom dotted edges land inside the
                // content area.
                r.Height--; r.Width--;
                ControlPaint.DrawBorder(e.Graphics, r, _dottedBorderColor, ButtonBorderStyle.Dotted);
            }
        }
    }
}
