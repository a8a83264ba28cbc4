/*
 * A DevExpress ButtonEdit that draws a one-pixel rectangle around its client area, in a colour
 * that follows mouse hover and keyboard focus. The private borderColor field holds the colour that
 * OnPaint uses. The mouse and focus overrides copy one of the three public colour properties into
 * it and then call Invalidate, so the next paint shows the new state. While the editor holds
 * focus, mouse enter and leave do nothing, so the focus colour stays until focus is lost.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CashbookImport.Controls
{
    public class ThemedButtonEdit : DevExpress.XtraEditors.ButtonEdit
    {
        #region User32.dll Methods
        [DllImport("user32.dll")]
        static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprc,
            IntPtr hrgn, uint flags);
        #endregion

        #region Constants
        const int WM_NCPAINT = 0x85;
        const uint RDW_INVALIDATE = 0x0001;
        const uint RDW_IUPDATENOW = 0x0100;
        const uint RDW_FRAME = 0x0400;
        #endregion

        #region Locals
        /// <summary>
        /// Colour that OnPaint draws. A public colour property takes effect only when a later mouse
        /// or focus event copies it here.
        /// </summary>
        private Color borderColor;
        #endregion

        #region Public Properties
        public Color BorderColor { get; set; }
        public Color HoverBorderColor { get; set; }
        public Color FocusBorderColor { get; set; }
        #endregion

        #region Constructor
        public ThemedButtonEdit()
        {
            this.BorderColor = Color.FromArgb(197, 200, 209);
            this.HoverBorderColor = Color.FromArgb(37, 91, 199);
            // Focus uses the same blue as hover unless FocusBorderColor is set afterwards.
            this.FocusBorderColor = HoverBorderColor;
            // Starts in the resting state, so the first paint uses BorderColor.
            borderColor = this.BorderColor;
        }
        #endregion

        #region Control Events

        #region OnPaint
        /// <summary>
        /// OnPaint event
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //draws the border
            RectangleF clip = this.ClientRectangle;
            Pen pen1 = new Pen(new SolidBrush(borderColor));
            // The border follows the client rectangle. Subtracting one keeps the right and bottom
            // lines inside it, and it is drawn over the base painting.
            e.Graphics.DrawRectangle(pen1, clip.Left, clip.Top, clip.Width - 1, clip.Height - 1);
        }
        #endregion
        #region OnSizeChanged

        /// <summary>
        /// Invalidate makes the border repaint at the new client size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Invalidate();
        }
        #endregion
        #region OnMouseEnter
        /// <summary>
        /// Applies the MouseEnter border drawing
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // A hover change here would overwrite the focus colour that OnGotFocus set.
            if (this.EditorContainsFocus) return;

            borderColor = this.HoverBorderColor;
            this.Invalidate();
        }
        #endregion
        #region OnMouseLeave
        /// <summary>
        /// Applies the MouseLeave border drawing
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Skipping the change keeps the focus colour when the pointer leaves a focused editor.
            if (this.EditorContainsFocus) return;

            borderColor = this.BorderColor;
            this.Invalidate();
        }
        #endregion
        #region OnGotFocus
        /// <summary>
        /// Applies the focused border drawing
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            borderColor = this.FocusBorderColor;
            this.Invalidate();
        }
        #endregion
        #region OnLostFocus
        /// <summary>
        /// Applies the not focused border drawing
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            // Resets to the resting colour even if the pointer is still over the control. The
            // hover colour returns only on the next mouse enter.
            base.OnLostFocus(e);
            borderColor = this.BorderColor;
            this.Invalidate();
        }
        #endregion
        #endregion
    }
}
