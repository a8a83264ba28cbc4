/*
 * Restyles the WinForms button into three variants, blue Primary, bordered grey Secondary and
 * magenta Accent, plus a grey disabled look, with flat style forced throughout. The ButtonType and
 * Enabled setters route through SetButtonType or StyleDisabledButton, which write BackColor,
 * ForeColor, FlatAppearance and _dottedBorderColor, and then invalidate. OnPaint lets the base
 * draw first. When the button is focused under visual styles, it then adds a dotted focus
 * rectangle in _dottedBorderColor inside the themed content area.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using VisualStyleRenderer = System.Windows.Forms.VisualStyles.VisualStyleRenderer;

namespace Zalvetix.Forms
{
    public class Button : System.Windows.Forms.Button
    {
        #region Fields and Enums
        /// <summary>
        /// Selects the palette that SetButtonType applies. Any value other than Primary or Accent,
        /// including a cast integer, gets the Secondary styling.
        /// </summary>
        public enum ZalvetixButtonType
        {
            Primary,
            Secondary,
            Accent
        }

        private ZalvetixButtonType _buttonType;

        /// <summary>
        /// Color of the dotted focus rectangle drawn in OnPaint. Each active style method sets it
        /// and StyleDisabledButton leaves it alone, so a disabled button keeps the last active
        /// variant's value.
        /// </summary>
        private Color _dottedBorderColor;

        /// <summary>
        /// Created on the first focused paint and reused for later ones.
        /// </summary>
        private VisualStyleRenderer renderer;
        #endregion

        #region Constructors
        public Button()
        {
            // Goes through the ButtonType setter, so the Secondary colors are applied along with
            // the field.
            ButtonType = ZalvetixButtonType.Secondary;
            base.FlatStyle = FlatStyle.Flat;
            // Defaults to 87 by 25, and MinimumSize stops it shrinking below 75 by 25. Padding
            // keeps 16 pixels between the text and the left and right edges.
            Size = new Size(87, 25);
            MinimumSize = new Size(75, 25);
            Padding = new Padding(16, 0, 16, 0);
            Margin = new Padding(0);
            Font = Fonts.SegoeFont(9, FontStyle.Regular);
        }

        /// <summary>
        /// The parameterless constructor runs first, so all defaults and the Secondary styling are
        /// in place before the requested type restyles it.
        /// </summary>
        public Button(ZalvetixButtonType type)
            :this()
        {
            ButtonType = type;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The getter reports Flat whatever the base holds, and the setter discards the value and
        /// writes Flat, so the FlatAppearance colors from the style methods keep taking effect.
        /// </summary>
        public new FlatStyle FlatStyle
        {
            get => FlatStyle.Flat;

            set => base.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// Declared with new, it hides the inherited member rather than overriding it, so only code
        /// reading it through this type sees false.
        /// </summary>
        public new bool ShowFocusCues => false;

        public ZalvetixButtonType ButtonType
        {
            get => _buttonType;

            // Applies the colors, stores the type, then invalidates so the new look paints right
            // away.
            set
            {
                SetButtonType(value);
                _buttonType = value;
                Invalidate();
            }
        }

        /// <summary>
        /// This hides rather than overrides, so the restyling runs only when Enabled is set through
        /// this type. Enabling reapplies the current ButtonType's style, and disabling applies the
        /// grey disabled look.
        /// </summary>
        public new bool Enabled
        {
            get => base.Enabled;

            set
            {
                if (value)
                {
                    SetButtonType(ButtonType);
                }
                else
                {
                    StyleDisabledButton();
                }

                base.Enabled = value;
                Invalidate();
            }
        }
        #endregion

        #region Methods
        private void SetButtonType(ZalvetixButtonType type)
        {
            switch (type)
            {
                case ZalvetixButtonType.Primary:
                    StylePrimaryButton();
                    break;

                case ZalvetixButtonType.Accent:
                    StyleAccentButton();
                    break;

                default:
                    StyleSecondaryButton();
                    break;
            }
        }

        private void StyleAccentButton()
        {
            BackColor = Colors.Magenta;
            ForeColor = Colors.White;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = Colors.MagentaDark;
            FlatAppearance.MouseDownBackColor = Colors.MagentaDark;
            _dottedBorderColor = Colors.FromHexCode("#AEB1BB");
        }

        private void StylePrimaryButton()
        {
            BackColor = Colors.ActionBlue;
            ForeColor = Colors.White;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = Colors.ActionBlueDark;
            FlatAppearance.MouseDownBackColor = Colors.ActionBlueDark;
            _dottedBorderColor = Colors.FromHexCode("#B9BAB7");
        }

        private void StyleSecondaryButton()
        {
            BackColor = Colors.Grey1;
            ForeColor = Colors.SecondaryText;
            FlatAppearance.BorderSize = 1;
            FlatAppearance.BorderColor = Colors.SecondaryBorder;
            FlatAppearance.MouseOverBackColor = Colors.SecondaryDark;
            FlatAppearance.MouseDownBackColor = Colors.SecondaryDark;
            _dottedBorderColor = Colors.FromHexCode("#AEB1BB");
        }

        private void StyleDisabledButton()
        {
            BackColor = Colors.DisabledBackground;
            ForeColor = Colors.DisabledText;
            FlatAppearance.BorderSize = 1;
            FlatAppearance.BorderColor = Colors.DisabledBorder;
            // Hover and pressed colors match the background, so a disabled button gives no mouse
            // feedback.
            FlatAppearance.MouseOverBackColor = BackColor;
            FlatAppearance.MouseDownBackColor = BackColor;
        }

        /// <summary>
        /// Whatever the form reports, the base is told false, so IsDefault stays false and the
        /// button never takes the default-button look.
        /// </summary>
        public override void NotifyDefault(bool value)
        {
            //stop the default form button from changing
            base.NotifyDefault(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The renderer below needs visual styles, so the dotted rectangle is drawn only when
            // they render and the button has focus.
            if (Focused && Application.RenderWithVisualStyles)
            {
                renderer ??= new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal.ClassName, VisualStyleElement.Button.PushButton.Normal.Part, 1);
                // Takes the theme's inner area of a normal push button sized to the whole control.
                // Trimming one pixel from width and height pulls the dotted right and bottom edges
                // in by one pixel.
                var rect = renderer.GetBackgroundContentRectangle(e.Graphics, new Rectangle(0, 0, Width, Height));
                rect.Height--;
                rect.Width--;
                ControlPaint.DrawBorder(e.Graphics, rect, _dottedBorderColor, ButtonBorderStyle.Dotted);
            }
        }
        #endregion
    }
}
