// Stand-in for Syncfusion.Pdf (needs a paid licence key): fonts, measured and drawn through PDFsharp,
// whose font files are found by fontconfig (fc-match).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace Syncfusion.Pdf.Graphics
{
    [Flags]
    public enum PdfFontStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2
    }

    public abstract class PdfFont
    {
        static PdfFont()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new FontConfigResolver();
        }

        internal PdfFont(string familyName, float size, PdfFontStyle style)
        {
            Name = familyName + ((style & PdfFontStyle.Bold) != 0 ? " Bold" : "") + ((style & PdfFontStyle.Italic) != 0 ? " Italic" : "");
            Size = size;
            XFont = new XFont(familyName, size, (XFontStyleEx)(int)style);
        }

        /// <summary>The family name, followed by " Bold" and " Italic" as the style has them.</summary>
        public string Name { get; private set; }

        public float Size { get; private set; }

        internal XFont XFont { get; private set; }

        internal float LineHeight
        {
            get { return (float)XFont.GetHeight(); }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>The size of the text wrapped at word breaks to the width (0: no wrapping).</summary>
        public SizeF MeasureString(string text, float width, PdfStringFormat format)
        {
            XGraphics gfx = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
            float widest = 0;
            List<string> lines = Wrap(gfx, text, width);
            foreach (string line in lines)
                widest = Math.Max(widest, (float)gfx.MeasureString(line, XFont).Width);
            return new SizeF(widest, lines.Count * LineHeight);
        }

        /// <summary>Lines of the text: each of its own lines broken at the spaces that keep it within
        /// the width, and a word wider than the width broken between its characters.</summary>
        internal List<string> Wrap(XGraphics gfx, string text, float width)
        {
            var lines = new List<string>();
            if (string.IsNullOrEmpty(text))
                return lines;
            foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = null;
                foreach (string word in paragraph.Split(' '))
                {
                    string longer = line == null ? word : line + " " + word;
                    if (width <= 0 || gfx.MeasureString(longer, XFont).Width <= width)
                    {
                        line = longer;
                        continue;
                    }
                    if (line != null)
                        lines.Add(line);
                    line = word;
                    while (line.Length > 1 && gfx.MeasureString(line, XFont).Width > width)
                    {
                        int fits = line.Length - 1;
                        while (fits > 1 && gfx.MeasureString(line.Substring(0, fits), XFont).Width > width)
                            fits--;
                        lines.Add(line.Substring(0, fits));
                        line = line.Substring(fits);
                    }
                }
                lines.Add(line);
            }
            return lines;
        }
    }

    public class PdfTrueTypeFont : PdfFont
    {
        public PdfTrueTypeFont(string fontName, float size, PdfFontStyle style)
            : base(fontName, size, style)
        {
        }
    }

    /// <summary>Finds the TrueType file of a family and style with fontconfig, which names a
    /// near family (for example a metric-compatible one) when the asked one is not installed.</summary>
    class FontConfigResolver : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string pattern = familyName + (isBold ? ":bold" : "") + (isItalic ? ":italic" : "") + ":fontformat=TrueType";
            var info = new ProcessStartInfo("fc-match", "-f %{file} \"" + pattern + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(info))
            {
                string file = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return File.Exists(file) ? new FontResolverInfo(file) : null;
            }
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }
    }
}
