/*
 * Gives a text box a one-pixel coloured frame that switches between normal, hover and focus
 * colours. The mouse and focus handlers choose borderColor and call Redraw, which asks Windows to
 * repaint the non-client frame. WndProc then catches the resulting WM_NCPAINT, lets the base paint
 * first, and draws a rectangle over the frame through the window's device context. Both native
 * paths swallow missing-library errors and leave the system frame in place.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CashbookImport.Controls
{
    public class AdvancedTextBox : TextBox
    {
        /// <summary>
        /// The Windows message sent when the non-client area, which holds a text box's border,
        /// needs painting.
        /// </summary>
        const int WM_NCPAINT = 0x85;

        const uint RDW_INVALIDATE = 0x0001;
        const uint RDW_IUPDATENOW = 0x0100;
        const uint RDW_FRAME = 0x0400;

        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll", EntryPoint = "RedrawWindow")]
        private static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprc, IntPtr hrgn, uint flags);

        public AdvancedTextBox()
        {
            normalBorderColor = Color.FromArgb(197, 200, 209);
            HoverBorderColor = Color.FromArgb(37, 91, 199);
            FocusBorderColor = HoverBorderColor;
            borderColor = normalBorderColor;
        }

        /// <summary>
        /// normalBorderColor is the configured resting colour; borderColor is the colour currently
        /// drawn, and the event handlers switch it.
        /// </summary>
        private Color normalBorderColor, borderColor;
        public Color BorderColor
        {
            // Returns the resting colour, not the hover or focus colour that may be showing.
            get { return normalBorderColor; }
            set
            {
                normalBorderColor = value;
                borderColor = normalBorderColor;
                Redraw();
            }
        }

        /// <summary>
        /// Repaints the frame. user32.dll is Windows' own: where it is missing (Mono on Linux)
        /// the frame keeps the system's colour.
        /// </summary>
        private void Redraw()
        {
            try { RedrawWindow(this.Handle, IntPtr.Zero, IntPtr.Zero, RDW_FRAME | RDW_INVALIDATE | RDW_IUPDATENOW); }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
        }

        public Color HoverBorderColor { get; set; }
        public Color FocusBorderColor { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // The base call runs first so the custom rectangle lands on top of the frame Windows
            // just painted.
            if (m.Msg == WM_NCPAINT)
            {
                // Setting the resting colour to Transparent turns the custom frame off entirely,
                // including the hover and focus colours.
                if (BorderColor != Color.Transparent)
                {
                    // Only the Fixed3D style gets the custom frame; FixedSingle and None keep
                    // their usual look.
                    if (this.BorderStyle == BorderStyle.Fixed3D)
                    try
                    {
                        var hDC = GetWindowDC(this.Handle);
                        using (var g = Graphics.FromHdcInternal(hDC))
                        {
                            using (var p = new Pen(borderColor))
                            {
                                // Width - 1 and Height - 1 are used because DrawRectangle's
                                // outline reaches one pixel beyond the given size, so this traces
                                // the outermost pixel ring of the window.
                                g.DrawRectangle(p, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                            }
                        }
                        ReleaseDC(this.Handle, hDC);
                    }
                    catch (EntryPointNotFoundException) { }
                    catch (DllNotFoundException) { }
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Redraw();
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // While the box is focused, the focus colour stays in place whatever the mouse does.
            if (this.Focused) return;
            borderColor = HoverBorderColor;
            Redraw();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.Focused) return;
            borderColor = normalBorderColor;
            Redraw();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            borderColor = FocusBorderColor;
            Redraw();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Losing focus restores the resting colour even if the pointer is still over the box;
            // the hover colour returns only on the next MouseEnter.
            borderColor = normalBorderColor;
            Redraw();
        }
    }
}
