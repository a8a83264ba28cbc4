// Stand-in for Syncfusion.Pdf (needs a paid licence key): drawing on a page, through PDFsharp's
// XGraphics (points, origin at the top left corner).
using System.Drawing;
using PdfSharp.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public class PdfGraphics
    {
        internal PdfGraphics(XGraphics gfx)
        {
            Gfx = gfx;
        }

        internal XGraphics Gfx { get; private set; }

        /// <summary>Draws the text from the rectangle's top, wrapped at its width (0: no wrapping),
        /// each line aligned as the format says.</summary>
        public void DrawString(string s, PdfFont font, PdfBrush brush, RectangleF layoutRectangle, PdfStringFormat format)
        {
            float y = layoutRectangle.Y;
            foreach (string line in font.Wrap(Gfx, s, layoutRectangle.Width))
            {
                double x = layoutRectangle.X;
                double room = layoutRectangle.Width - Gfx.MeasureString(line, font.XFont).Width;
                if (format != null && format.Alignment == PdfTextAlignment.Center)
                    x += room / 2;
                else if (format != null && format.Alignment == PdfTextAlignment.Right)
                    x += room;
                Gfx.DrawString(line, font.XFont, brush.XBrush, x, y, XStringFormats.TopLeft);
                y += font.LineHeight;
            }
        }
    }

    public class PdfBrush
    {
        internal PdfBrush(Color color)
        {
            XBrush = new XSolidBrush(XColor.FromArgb(color.ToArgb()));
        }

        internal XBrush XBrush { get; private set; }
    }

    public static class PdfBrushes
    {
        public static PdfBrush Black
        {
            get { return new PdfBrush(Color.Black); }
        }
    }

    public enum PdfTextAlignment
    {
        Left,
        Center,
        Right
    }

    public class PdfStringFormat
    {
        public PdfStringFormat(PdfTextAlignment alignment)
        {
            Alignment = alignment;
        }

        public PdfTextAlignment Alignment { get; set; }
    }

    public enum PdfGraphicsUnit
    {
        Pixel,
        Point,
        Inch,
        Millimeter
    }

    /// <summary>Converts pixels at 96 per inch to other units.</summary>
    public class PdfUnitConvertor
    {
        public float ConvertFromPixels(float value, PdfGraphicsUnit to)
        {
            switch (to)
            {
                case PdfGraphicsUnit.Point: return value * 72f / 96f;
                case PdfGraphicsUnit.Inch: return value / 96f;
                case PdfGraphicsUnit.Millimeter: return value * 25.4f / 96f;
                default: return value;
            }
        }
    }
}
