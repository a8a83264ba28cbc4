/*
 * Builds Segoe UI fonts for the design system's text roles. Every property access calls SegoeFont
 * and returns a new Font, sized in points, which the caller owns and can dispose.
 */
using System.Drawing;

namespace Zalvetix
{
    public static class Fonts
    {
        #region Methods
        /// <summary>
        /// Used directly where no named role fits, as Button does with size 9.
        /// </summary>
        public static Font SegoeFont(float emSize, FontStyle style)
        {
            return new Font("Segoe UI", emSize, style);
        }
        #endregion

        #region Segoe
        public static Font Heading1 => SegoeFont(14, FontStyle.Regular);

        public static Font Heading2 => SegoeFont(12, FontStyle.Regular);

        public static Font Heading3 => SegoeFont(10, FontStyle.Bold);

        public static Font Heading4 => SegoeFont(10, FontStyle.Regular);

        public static Font Body => SegoeFont(10, FontStyle.Regular);

        public static Font Link => SegoeFont(9, FontStyle.Regular);

        public static Font Caption => SegoeFont(8, FontStyle.Regular);

        public static Font Button => SegoeFont(10, FontStyle.Regular);
        #endregion
    }
}
