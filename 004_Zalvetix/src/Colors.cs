using System.Drawing;
using System.Text.RegularExpressions;
using System;

namespace Zalvetix
{
    /// <summary>
    /// Provides the colors of the Zalvetix Design System. 
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// Gets the color specified by a hex code in the form <c>#RRGGBB</c>.
        /// </summary>
        /// <param name="hexCode">The hexcode value of the color.</param>
        /// <returns>The color as a <see cref="Color"/>.</returns>
        public static Color FromHexCode(string hexCode)
        {
            // A null hexCode throws NullReferenceException here. Uppercasing only normalises the
            // digits. The pattern and the base-16 parsing below both accept either case, so this
            // step never changes whether input is accepted.
            hexCode = hexCode.ToUpper();
            // The pattern is not anchored with ^ and $, so it finds a '#' plus six hex digits
            // anywhere in the string; the length check below is what rules out extra characters. A
            // new Regex is built on every call, and most palette properties call this method on
            // every read.
            var hexValidation = new Regex("#[A-Fa-f0-9]{6}");
            // Both failures throw a plain System.Exception with the message "Invalid color code",
            // not FormatException or ArgumentException, so callers have to catch Exception.
            if (!hexValidation.Match(hexCode).Success)
                throw new Exception("Invalid color code");

            // With exactly seven characters the match above must cover the whole string, so
            // together the two checks accept only '#' followed by six hex digits. Shorthand such
            // as "#FFF" and eight-digit ARGB codes are rejected.
            if (hexCode.Length != 7)
                throw new Exception("Invalid color code");

            // Characters 1-2, 3-4 and 5-6 are the red, green and blue bytes. For "#255BC7": red
            // 0x25 = 37, green 0x5B = 91, blue 0xC7 = 199. Each pair is at most 0xFF = 255, so
            // FromArgb never gets an out-of-range value.
            var red = Convert.ToInt32(hexCode.Substring(1, 2), 16);
            var green = Convert.ToInt32(hexCode.Substring(3, 2), 16);
            var blue = Convert.ToInt32(hexCode.Substring(5, 2), 16);

            // The three-argument overload sets alpha to 255, so every result is fully opaque. The
            // result is not a named color, so it compares unequal to Color.White even for
            // "#FFFFFF".
            return Color.FromArgb(red, green, blue);
        }

        #region Primary Colors
        /// <summary>
        /// Gets an opaque black color with an ARGB value of <c>#000000</c>.
        /// </summary>
        public static Color Black => Color.Black;

        /// <summary>
        /// Gets an opaque white color with an ARGB value of <c>#FFFFFF</c>.
        /// </summary>
        public static Color White => Color.White;

        /// <summary>
        /// Gets an opaque blue color with an ARGB value of <c>#255BC7</c>.
        /// </summary>
        public static Color ActionBlue => FromHexCode("#255BC7");

        /// <summary>
        /// Gets an opaque dark blue color with an ARGB value of <c>#1D479C</c>.
        /// </summary>
        public static Color ActionBlueDark => FromHexCode("#1D479C");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#E6E8EC</c>.
        /// </summary>
        public static Color Grey2 => FromHexCode("#E6E8EC");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#3C424F</c>.
        /// </summary>
        public static Color Grey9 => FromHexCode("#3C424F");
        #endregion

        #region Secondary Colors

        /// <summary>
        /// Gets an opaque bright green color with an ARGB value of <c>#38C72A</c>.
        /// </summary>
        public static Color BrightGreen => FromHexCode("#38C72A");

        /// <summary>
        /// Gets an opaque bright cyan color with an ARGB value of <c>#00A4CF</c>.
        /// </summary>
        public static Color BrightCyan => FromHexCode("#00A4CF");

        /// <summary>
        /// Gets an opaque bright orange color with an ARGB value of <c>#FF9900</c>.
        /// </summary>
        public static Color BrightOrange => FromHexCode("#FF9900");

        /// <summary>
        /// Gets an opaque dark green color with an ARGB value of <c>#008A00</c>.
        /// </summary>
        public static Color DarkGreen => FromHexCode("#008A00");

        /// <summary>
        /// Gets an opaque dark cyan color with an ARGB value of <c>#007B9B</c>.
        /// </summary>
        public static Color DarkCyan => FromHexCode("#007B9B");

        /// <summary>
        /// Gets an opaque dark orange color with an ARGB value of <c>#FF5400</c>.
        /// </summary>
        public static Color DarkOrange => FromHexCode("#FF5400");

        /// <summary>
        /// Gets an opaque red color with an ARGB value of <c>#FF1E00</c>.
        /// </summary>
        public static Color Red => FromHexCode("#FF1E00");

        /// <summary>
        /// Gets an opaque magenta color with an ARGB value of <c>#ED1C5F</c>.
        /// </summary>
        public static Color Magenta => FromHexCode("#ED1C5F");

        /// <summary>
        /// Gets an opaque dark magenta color with an ARGB value of <c>#B80F45</c>.
        /// </summary>
        public static Color MagentaDark => FromHexCode("#B80F45");

        /// <summary>
        /// Gets an opaque plum color with an ARGB value of <c>#64006E</c>.
        /// </summary>
        public static Color Plum => FromHexCode("#64006E");

        /// <summary>
        /// Gets an opaque light blue color with an ARGB value of <c>#A4DAFF</c>.
        /// </summary>
        public static Color LightBlue => FromHexCode("#A4DAFF");

        /// <summary>
        /// Gets an opaque green color with an ARGB value of <c>#00DC00</c>.
        /// </summary>
        public static Color LogoGreen => FromHexCode("#00DC00");
        #endregion

        #region Color Spectrum
        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#1E2228</c>.
        /// </summary>
        public static Color Grey10 => FromHexCode("#1E2228");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#585D69</c>.
        /// </summary>
        public static Color Grey8 => FromHexCode("#585D69");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#757986</c>.
        /// </summary>
        public static Color Grey7 => FromHexCode("#757986");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#9598A3</c>.
        /// </summary>
        public static Color Grey6 => FromHexCode("#9598A3");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#AEB1BB</c>.
        /// </summary>
        public static Color Grey5 => FromHexCode("#AEB1BB");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#C5C8D1</c>.
        /// </summary>
        public static Color Grey4 => FromHexCode("#C5C8D1");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#D6D9DF</c>.
        /// </summary>
        public static Color Grey3 => FromHexCode("#D6D9DF");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#F4F5F8</c>.
        /// </summary>
        public static Color Grey1 => FromHexCode("#F4F5F8");

        #endregion

        #region State colors
        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#E6E8EC</c>.
        /// </summary>
        public static Color DisabledBackground => FromHexCode("#E6E8EC");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#C5C8D1</c>.
        /// </summary>
        public static Color DisabledBorder => FromHexCode("#C5C8D1");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#9598A3</c>.
        /// </summary>
        public static Color DisabledText => FromHexCode("#9598A3");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#1E2228</c>.
        /// </summary>
        public static Color SecondaryText => FromHexCode("#1E2228");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#E0E1E2</c>.
        /// </summary>
        public static Color SecondaryDark => FromHexCode("#E0E1E2");

        /// <summary>
        /// Gets an opaque grey color with an ARGB value of <c>#90949F</c>.
        /// </summary>
        public static Color SecondaryBorder => FromHexCode("#90949F");
        #endregion

    }
}
