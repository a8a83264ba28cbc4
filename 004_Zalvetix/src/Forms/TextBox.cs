/*
 * Paints a colored one-pixel border over the frame of a Fixed3D text box and changes its color for
 * hover and focus. Mouse and focus handlers set borderColor and call RedrawWindow to repaint the
 * frame at once. The resulting WM_NCPAINT reaches WndProc, which draws the rectangle through the
 * window DC after the base frame. normalBorderColor holds the configured color, and borderColor
 * holds the one currently painted.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zalvetix.Forms
{
    public class TextBox : System.Windows.Forms.TextBox
    {
        #region Fields
        /// <summary>
        /// OR-ed together, these RedrawWindow flags invalidate the frame and repaint it at once,
        /// which sends WM_NCPAINT back to WndProc.
        /// </summary>
        private const int WM_NCPAINT = 0x85;
        private const uint RDW_INVALIDATE = 0x0001;
        private const uint RDW_IUPDATENOW = 0x0100;
        private const uint RDW_FRAME = 0x0400;

        private Color normalBorderColor;

        private Color borderColor;
        #endregion

        #region DLLImports
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll", EntryPoint = "RedrawWindow")]
        private static extern bool RedrawWindowNative(IntPtr hWnd, IntPtr lprc, IntPtr hrgn, uint flags);

        /// <summary>
        /// user32.dll is Windows' own: where it is missing (Mono on Linux) the frame keeps the
        /// system's look.
        /// </summary>
        private static bool RedrawWindow(IntPtr hWnd, IntPtr lprc, IntPtr hrgn, uint flags)
        {
            try { return RedrawWindowNative(hWnd, lprc, hrgn, flags); }
            catch (DllNotFoundException) { return false; }
            catch (EntryPointNotFoundException) { return false; }
        }
        #endregion

        #region Constructors
        public TextBox()
        {
            normalBorderColor = Colors.Grey8;
            HoverBorderColor = Colors.ActionBlue;
            FocusBorderColor = Colors.ActionBlue;

            borderColor = normalBorderColor;
        }
        #endregion

        #region Properties
        public Color BorderColor
        {
            get { return normalBorderColor; }
            set
            {
                normalBorderColor = value;
                borderColor = normalBorderColor;
                // Reading Handle creates the window if it doesn't exist yet, so setting this
                // before the control is shown forces handle creation.
                RedrawWindow(this.Handle, IntPtr.Zero, IntPtr.Zero, RDW_INVALIDATE | RDW_FRAME | RDW_IUPDATENOW);
            }
        }

        public Color HoverBorderColor { get; set; }

        public Color FocusBorderColor { get; set; }
        #endregion

        #region Methods
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Runs after the base paints the system frame, so the rectangle lands on top. The
            // Transparent test reads the configured color, so a Transparent BorderColor turns the
            // custom frame off even while hovered or focused.
            if (m.Msg == WM_NCPAINT && BorderColor != Color.Transparent)
            {
                // This condition governs the whole try block, so FixedSingle and None borders keep
                // the system frame.
                if (BorderStyle == BorderStyle.Fixed3D)
                try
                {
                    // The window DC covers the nonclient area, so (0,0) to (Width-1,Height-1)
                    // traces the outermost pixel ring. The Graphics is disposed before ReleaseDC
                    // returns the DC.
                    IntPtr hdc = GetWindowDC(this.Handle);
                    using (Graphics g = Graphics.FromHdcInternal(hdc))
                    {
                        using (Pen pen = new Pen(this.borderColor))
                        {
                            g.DrawRectangle(pen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                        }
                    }
                    ReleaseDC(this.Handle, hdc);
                }
                catch (DllNotFoundException) { }
                catch (EntryPointNotFoundException) { }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RedrawWindow(this.Handle, IntPtr.Zero, IntPtr.Zero, RDW_INVALIDATE | RDW_FRAME | RDW_IUPDATENOW);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // A focused box keeps its focus color, and hover changes the border only when the box
            // lacks focus.
            if (Focused)
            {
                return;
            }
            borderColor = HoverBorderColor;
            RedrawWindow(this.Handle, IntPtr.Zero, IntPtr.Zero, RDW_INVALIDATE | RDW_FRAME | RDW_IUPDATENOW);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (Focused)
            {
                return;
            }
            borderColor = normalBorderColor;
            RedrawWindow(this.Handle, IntPtr.Zero, IntPtr.Zero, RDW_INVALIDATE | RDW_FRAME | RDW_IUPDATENOW);
        }
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            borderColor = FocusBorderColor;
            RedrawWindow(this.Handle, IntPtr.Zero, IntPtr.Zero, RDW_INVALIDATE | RDW_FRAME | RDW_IUPDATENOW);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Reverts to the normal color even while the pointer is still over the box.
            borderColor = normalBorderColor;
            RedrawWindow(this.Handle, IntPtr.Zero, IntPtr.Zero, RDW_INVALIDATE | RDW_FRAME | RDW_IUPDATENOW);
        }
        #endregion
    }
}
