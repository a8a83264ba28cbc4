// Stand-in for Syncfusion.Pdf (needs a paid licence key): a table of a DataTable's rows (no header),
// each cell wrapped to its column, drawn through the stand-in's PdfGraphics.
using System;
using System.Data;
using System.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Tables
{
    public class PdfLightTable
    {
        static readonly PdfFont font = new PdfTrueTypeFont("Helvetica", 8, PdfFontStyle.Regular);

        /// <summary>A DataTable.</summary>
        public object DataSource { get; set; }

        /// <summary>Draws the rows from the location down, the columns sharing the width equally.</summary>
        public void Draw(PdfGraphics graphics, PointF location, float width)
        {
            var table = (DataTable)DataSource;
            float columnWidth = width / Math.Max(1, table.Columns.Count), y = location.Y;
            foreach (DataRow row in table.Rows)
            {
                float rowHeight = 0;
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    string text = Convert.ToString(row[i]);
                    var cell = new RectangleF(location.X + i * columnWidth, y, columnWidth, 0);
                    graphics.DrawString(text, font, PdfBrushes.Black, cell, null);
                    rowHeight = Math.Max(rowHeight, font.MeasureString(text, columnWidth, null).Height);
                }
                y += rowHeight;
            }
        }
    }
}
