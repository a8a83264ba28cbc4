using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Pdf.Graphics;

namespace PdfFontSupport
{
    /// <summary>
    /// Represents a collection of TrueType font objects.
    /// </summary>
    internal class PdfFontRegistry
    {
        #region Fields

        List<Tuple<PdfTrueTypeFont, PdfFontStyle, string>> fontsCache;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfFontRegistry"/> class.
        /// </summary>
        public PdfFontRegistry()
        {
            this.fontsCache = new List<Tuple<PdfTrueTypeFont, PdfFontStyle, string>>();
        }

        #endregion Constructors

        #region methods Internal

        internal PdfFont CreateFont(string FontName, float size, PdfFontStyle fontStyle)
        {
            if (FontName == null)
                throw new ArgumentNullException("FontName");

            PdfTrueTypeFont font = null;
            var fts = GetFontStyle(fontStyle);
            // The lock covers both the lookup and the add, so two threads cannot each miss and add
            // the same font.
            lock (fontsCache)
            {
                // A cached font is reused only when it was made for FontName, its name suggests
                // the same bold-or-regular weight, its size is the same and its full style is the
                // same.
                var cached = fontsCache.FirstOrDefault(x => x.Item3 == FontName && GetFontStyle(x.Item1.Name) == fts && x.Item1.Size == size && x.Item2 == fontStyle);
                font = cached != null ? cached.Item1 : null;
                if (font == null)
                {
                    // A miss creates the font and stores it, so the first caller gets the cached
                    // instance itself while later callers get clones.
                    font = new PdfTrueTypeFont(FontName, size, fontStyle);
                    fontsCache.Add(Tuple.Create(font, fontStyle, FontName));
                }
                else
                    font = (PdfTrueTypeFont)font.Clone();
            }
            return font;
        }

        #endregion methods

        #region methods private

        PdfFontStyle GetFontStyle(PdfFontStyle valueToTest)
        {
            // Only the Bold bit matters here; Italic alone maps to Regular, and Bold|Italic maps
            // to Bold.
            if (PdfFontStyle.Bold == (valueToTest & PdfFontStyle.Bold))
                return PdfFontStyle.Bold;

            return PdfFontStyle.Regular;
        }

        PdfFontStyle GetFontStyle(string FontName)
        {
            // Any name containing "Bd" or "Ob" counts as bold, so the "BdOb" test never changes
            // the result; an oblique-only name is also treated as bold.
            if (FontName.Contains("Bold") == true  ||
                FontName.Contains("Bd") == true ||
                FontName.Contains("BdOb") == true ||
               FontName.Contains("Ob") == true)
                return PdfFontStyle.Bold;

            return PdfFontStyle.Regular;
        }

        #endregion methods
    }
}
