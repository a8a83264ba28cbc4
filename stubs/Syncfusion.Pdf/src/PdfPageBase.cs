// Stand-in for Syncfusion.Pdf (needs a paid licence key): a page of a loaded document, drawn on
// through PDFsharp.
using System.Drawing;
using PdfSharp.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf
{
    public class PdfPageBase
    {
        readonly PdfSharp.Pdf.PdfPage page;
        XGraphics gfx;
        PdfGraphics graphics;

        internal PdfPageBase(PdfSharp.Pdf.PdfPage page)
        {
            this.page = page;
        }

        /// <summary>Width and height in points.</summary>
        public SizeF Size
        {
            get { return new SizeF((float)page.Width.Point, (float)page.Height.Point); }
        }

        /// <summary>Draws on top of the page's content, in points from its top left corner.</summary>
        public PdfGraphics Graphics
        {
            get
            {
                if (graphics == null)
                {
                    gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append);
                    graphics = new PdfGraphics(gfx);
                }
                return graphics;
            }
        }

        /// <summary>Ends the drawing, so the page's content is complete before the document is saved.</summary>
        internal void EndGraphics()
        {
            if (gfx != null)
                gfx.Dispose();
            gfx = null;
            graphics = null;
        }
    }
}
