// Stand-in for Syncfusion.Pdf (needs a paid licence key): an existing PDF file opened for change
// through PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Pdf.IO;
using Syncfusion.Pdf.Security;

namespace Syncfusion.Pdf.Parsing
{
    public class PdfLoadedDocument
    {
        readonly PdfSharp.Pdf.PdfDocument document;

        public PdfLoadedDocument(string file)
        {
            document = PdfReader.Open(file, PdfDocumentOpenMode.Modify);
            Pages = new PdfLoadedPageCollection(document);
            Security = new PdfSecurity();
        }

        public PdfLoadedPageCollection Pages { get; private set; }

        public PdfSecurity Security { get; private set; }

        public void Save(Stream stream)
        {
            Prepare();
            document.Save(stream, false);
        }

        public void Save(string file)
        {
            Prepare();
            document.Save(file);
        }

        /// <summary>
        /// The completely argument is ignored in this stub, and the document is disposed either
        /// way; in Syncfusion, the argument chooses whether the document is disposed completely.
        /// </summary>
        public void Close(bool completely)
        {
            Pages.EndGraphics();
            document.Dispose();
        }

        void Prepare()
        {
            Pages.EndGraphics();
            Security.ApplyTo(document.SecuritySettings);
        }
    }

    public class PdfLoadedPageCollection
    {
        readonly PdfSharp.Pdf.PdfDocument document;
        readonly Dictionary<int, PdfPageBase> pages = new Dictionary<int, PdfPageBase>();

        internal PdfLoadedPageCollection(PdfSharp.Pdf.PdfDocument document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return document.PageCount; }
        }

        public PdfPageBase this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException("index");
                PdfPageBase page;
                if (!pages.TryGetValue(index, out page))
                    pages[index] = page = new PdfPageBase(document.Pages[index]);
                return page;
            }
        }

        internal void EndGraphics()
        {
            foreach (PdfPageBase page in pages.Values)
                page.EndGraphics();
        }
    }
}
