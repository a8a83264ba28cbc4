/*
 * Draws a drop-down-list combo box itself. The closed box is painted as a push button with a
 * drop-down arrow, a thin divider and the selected item's text, and OnDrawItem paints each list
 * item with a configurable highlight. Hover, focus and drop-down events set flags and invalidate.
 * OnPaint then turns those flags, plus DroppedDown, into one visual state number that the button
 * and arrow renderers share. Both paths get item text from GetText, which reads the DisplayMember
 * property by reflection. Hiding properties pin the draw mode, drop-down style and flat style.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace CashbookImport.Controls
{
    public class AdvancedComboBox : ComboBox
    {
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Through this type the getter always reports OwnerDrawFixed and any assigned value is
        /// replaced by it, because OnDrawItem is only raised in an owner-draw mode.
        /// </summary>
        public new DrawMode DrawMode
        {
            get
            {
                return DrawMode.OwnerDrawFixed;
            }
            set
            {
                base.DrawMode = DrawMode.OwnerDrawFixed;
            }
        }

        private Size arrowSize;
        private Rectangle arrowRectangle;
        private Rectangle comboArea;
        private const int minHeight = 38;
        private const int minWidth = 40;
        private bool _hover;
        private bool _mouseDown;
        private bool _dropping;
        private VisualStyleRenderer renderer;

        public Color HighlightColor { get; set; }

        /// <summary>
        /// Pinned to DropDownList, so there is no editable text box, and OnPaint draws the text
        /// itself from the selected item.
        /// </summary>
        public new ComboBoxStyle DropDownStyle
        {
            get
            {
                return ComboBoxStyle.DropDownList;
            }
            set
            {
                base.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }
        Color _dottedBorderColor = Color.FromArgb(174, 177, 187);

        public new FlatStyle FlatStyle
        {
            get
            {
                return FlatStyle.Standard;
            }
            set
            {
                base.FlatStyle = FlatStyle.Standard;
            }
        }

        public AdvancedComboBox()
        {
            base.DrawMode = DrawMode.OwnerDrawFixed;
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            HighlightColor = Color.FromArgb(164, 217, 254);
            // UserPaint sends all painting of the closed box to OnPaint. ResizeRedraw repaints the
            // whole control on resize, because the arrow's position depends on the width.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            comboArea = this.ClientRectangle;
            // Growing the area by one pixel on each side puts the button's outer edge just outside
            // the client area, where it is clipped.
            comboArea.Inflate(1, 1);
            arrowSize = new Size(18, Size.Height);

            // The arrow takes the rightmost 18 pixels at full client height; for example, a client
            // area 120 pixels wide puts it at x = 102.
            arrowRectangle = new Rectangle(
                this.ClientRectangle.X + this.ClientRectangle.Width - arrowSize.Width,
                this.ClientRectangle.Y,
                arrowSize.Width,
                this.ClientRectangle.Height);

            // A one-pixel strip along the arrow's left edge, one pixel taller at top and bottom,
            // is painted with the button background to act as a divider.
            Rectangle verticalLineRectangle = arrowRectangle;
            verticalLineRectangle.Width = 1;
            verticalLineRectangle.Inflate(0, 1);

            // drawing states
            int state = 1;
            string comboBoxText = GetText(SelectedIndex);
            // Later checks override earlier ones, so dropped down (3) wins over hover or focus
            // (2), which win over normal (1). These numbers match the Normal, Hot and Pressed
            // members of both PushButtonState and ComboBoxState, which is why one value serves
            // both casts.
            if (_hover) state = 2;
            if (Focused) state = 2;
            if (_dropping) state = 3;
            if (DroppedDown) state = 3;

            ButtonRenderer.DrawButton(e.Graphics, comboArea, (PushButtonState)state);
            if (Application.RenderWithVisualStyles)
            {
                ComboBoxRenderer.DrawDropDownButton(e.Graphics, arrowRectangle, (ComboBoxState)state);

                // Part 1 of the BUTTON class is the push button, drawn in the same state as the
                // box. This also leaves renderer set for the focus rectangle drawn below.
                renderer = new VisualStyleRenderer("BUTTON", 1, state);
                renderer.DrawBackground(e.Graphics, verticalLineRectangle);
            }
            else
                ControlPaint.DrawComboButton(e.Graphics, arrowRectangle, ButtonState.Normal);
            // Drawn after the button and arrow so it sits on top of them; comboBoxText is empty
            // when nothing is selected.
            TextRenderer.DrawText(e.Graphics, comboBoxText, this.Font, comboArea, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding);

            //draw focus rectangle
            if (Focused && Application.RenderWithVisualStyles)
            {
                if (renderer == null)
                {
                    VisualStyleElement element = VisualStyleElement.Button.PushButton.Normal;
                    renderer = new VisualStyleRenderer(element.ClassName, element.Part, 1);
                }

                Rectangle r = renderer.GetBackgroundContentRectangle(e.Graphics, new Rectangle(0, 0, this.Width, this.Height));
                r.Height--; r.Width--;
                // The dotted rectangle follows the button's content area. It is shrunk by one
                // pixel so its right and bottom edges fall inside, then made 15 pixels narrower so
                // it stops short of the arrow.
                r.Width = r.Width - (15);
                ControlPaint.DrawBorder(e.Graphics, r, _dottedBorderColor, ButtonBorderStyle.Dotted);
            }
        }

        /// <summary>
        /// Returns "" when nothing is selected (SelectedIndex -1). Otherwise it reads the public
        /// property named by DisplayMember from the item and converts it to a string, falling back
        /// to the item's ToString when the item's type has no such property.
        /// </summary>
        private string GetText(int index)
        {
            if (index < 0)
                return "";

            var val = Items[index];
            var propDisplay = val.GetType().GetProperty(DisplayMember);
            if (propDisplay != null)
                return Convert.ToString(propDisplay.GetValue(val, null));
            else
                return val.ToString();
        }

        /// <summary>
        /// Painting depends on the hover, focus and drop-down flags, so each change invalidates.
        /// </summary>
        /// <summary>
        /// Lists the data source again, as Windows' combo box does when its DisplayMember changes
        /// (Mono's keeps the items it had), so items added to the list since are shown.
        /// </summary>
        protected override void OnDisplayMemberChanged(EventArgs e)
        {
            base.OnDisplayMemberChanged(e);
            DataManager?.Refresh();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _hover = true;
            this.Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hover = false;
            this.Invalidate();
        }
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _mouseDown = true;
            this.Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _mouseDown = false;
            this.Invalidate();
        }
        /// <summary>
        /// _dropping is set here and cleared on close, so the pressed state shows as soon as the
        /// list starts to open, alongside DroppedDown.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            _dropping = true;
            this.Invalidate();
        }
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            _dropping = false;
            this.Invalidate();
        }

        /// <summary>
        /// Paints each entry of the open list. The closed box's text is left to OnPaint, which is
        /// why the edit-area call returns early.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            // A negative index names no item, so nothing is painted.
            if (e.Index < 0) return;

            if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit) return;

            // draw the background of the item.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                e.Graphics.FillRectangle(new SolidBrush(HighlightColor), e.Bounds);
            else
                e.Graphics.FillRectangle(new SolidBrush(this.BackColor), e.Bounds);

            // draw the string in combobox
            string comboBoxText = GetText(e.Index);
            // Text is drawn at the item's top-left corner with no padding, in ForeColor whether or
            // not the item is selected.
            e.Graphics.DrawString(comboBoxText, e.Font, new SolidBrush(this.ForeColor), new Point(e.Bounds.X, e.Bounds.Y));

            e.DrawFocusRectangle();
        }
    }
}
