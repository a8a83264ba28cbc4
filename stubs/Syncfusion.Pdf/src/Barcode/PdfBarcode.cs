// Stand-in for Syncfusion.Pdf (needs a paid licence key): Code 128 barcodes and QR codes, encoded by
// ZXing.Net and drawn as filled rectangles through PDFsharp.
using System.Drawing;
using PdfSharp.Drawing;
using ZXing.OneD;
using ZXing.QrCode.Internal;

namespace Syncfusion.Pdf.Barcode
{
    public abstract class PdfBarcode
    {
        public string Text { get; set; }

        /// <summary>The size, in points, that the modules are stretched to.</summary>
        public SizeF Size { get; set; }

        /// <summary>The dark modules, by row and column.</summary>
        internal abstract bool[,] Modules();

        public void Draw(PdfPageBase page, PointF location)
        {
            // Only the dark modules are drawn in this stub, with no text under a Code 128 bar
            // code; Syncfusion's one-dimensional bar codes show their text below the bars by
            // default.
            bool[,] modules = Modules();
            int rows = modules.GetLength(0), columns = modules.GetLength(1);
            double width = Size.Width / columns, height = Size.Height / rows;
            XGraphics gfx = page.Graphics.Gfx;
            for (int row = 0; row < rows; row++)
                for (int column = 0; column < columns; column++)
                {
                    if (!modules[row, column])
                        continue;
                    int run = column;
                    while (run + 1 < columns && modules[row, run + 1])
                        run++;
                    gfx.DrawRectangle(XBrushes.Black, location.X + column * width, location.Y + row * height, (run - column + 1) * width, height);
                    column = run;
                }
        }
    }

    public class PdfCode128Barcode : PdfBarcode
    {
        public PdfCode128Barcode(string text)
        {
            Text = text;
        }

        internal override bool[,] Modules()
        {
            bool[] bars = new Code128Writer().encode(Text);
            var modules = new bool[1, bars.Length];
            for (int i = 0; i < bars.Length; i++)
                modules[0, i] = bars[i];
            return modules;
        }
    }

    public class PdfQRBarcode : PdfBarcode
    {
        internal override bool[,] Modules()
        {
            ByteMatrix matrix = Encoder.encode(Text, ErrorCorrectionLevel.M).Matrix;
            var modules = new bool[matrix.Height, matrix.Width];
            for (int y = 0; y < matrix.Height; y++)
                for (int x = 0; x < matrix.Width; x++)
                    modules[y, x] = matrix[x, y] == 1;
            return modules;
        }
    }
}
