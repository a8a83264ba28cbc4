/*
 * Makes blank PDFs with PDFsharp and inspects PDFs by running poppler's command-line tools
 * (pdftotext, pdftoppm, pdfinfo) as child processes through Run, which returns a tool's standard
 * output or throws on a nonzero exit code. Words parses the word boxes that pdftotext writes for
 * one page, Codes renders one page to a PNG and decodes its QR and Code 128 symbols with ZXing,
 * and PageCount reads the page count from pdfinfo's report. The tools are started by bare name, so
 * they must be found on the PATH.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PdfSharp.Pdf;
using ZXing;

namespace AccountingReportingLib.Tests
{
    /// <summary>Test PDFs, made blank by PDFsharp and read back with poppler's tools.</summary>
    internal static class PdfFiles
    {
        public class Word
        {
            public string Text;
            public double XMin, YMin, XMax, YMax;
        }

        /// <summary>A blank A4 PDF (595 x 842 points) of that many pages, in a fresh folder.</summary>
        public static string Make(int pages, string name = "invoice.pdf")
        {
            // Each call makes a new GUID-named folder, so the same file name can be used on every
            // call. Neither the folder nor the file is deleted here.
            string folder = Path.Combine(Path.GetTempPath(), "arl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            using (var document = new PdfDocument())
            {
                for (int i = 0; i < pages; i++)
                    document.AddPage();
                document.Save(path);
            }
            return path;
        }

        public static string Run(string tool, string arguments)
        {
            var info = new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                // Standard error is read to its end and then dropped, so its text never reaches
                // the exception thrown below. Only the tool, its arguments and its exit code are
                // reported.
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(tool + " " + arguments + " exited " + process.ExitCode);
                return output;
            }
        }

        /// <summary>The words of a page with their boxes, in points from the page's top left corner.</summary>
        public static List<Word> Words(string path, int page)
        {
            // Giving the same number to -f and -l limits the output to that one page. The "-"
            // sends the bounding-box HTML to standard output, and the path is quoted so that
            // spaces in it survive.
            string html = Run("pdftotext", string.Format("-bbox -f {0} -l {0} \"{1}\" -", page, path));
            // The pattern needs the four attributes in the order xMin, yMin, xMax, yMax. Word text
            // is kept exactly as pdftotext escaped it in the HTML, so an ampersand comes back as
            // "&amp;".
            return Regex.Matches(html, "<word xMin=\"([\\d.]+)\" yMin=\"([\\d.]+)\" xMax=\"([\\d.]+)\" yMax=\"([\\d.]+)\">([^<]*)</word>")
                .Cast<Match>()
                .Select(m => new Word
                {
                    XMin = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture),
                    YMin = double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture),
                    XMax = double.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture),
                    YMax = double.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture),
                    Text = m.Groups[5].Value
                })
                .ToList();
        }

        /// <summary>The barcodes and QR codes on a page (its text may be glyph outlines, as a printer writes it), in order.</summary>
        public static string[] Codes(string path, int page)
        {
            // This is a base name without an extension. Because of -singlefile, pdftoppm writes
            // exactly this name plus ".png", with no page-number suffix. The PNG is left in the
            // temp folder.
            string image = Path.Combine(Path.GetTempPath(), "arl-" + Guid.NewGuid().ToString("N"));
            Run("pdftoppm", string.Format("-r 300 -f {0} -l {0} -singlefile -png \"{1}\" \"{2}\"", page, path, image));
            using (var bitmap = new Bitmap(image + ".png"))
            {
                var reader = new BarcodeReader { Options = { TryHarder = true, PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE, BarcodeFormat.CODE_128 } } };
                // DecodeMultiple gives null when it finds no code, so a page without codes yields
                // an empty array.
                Result[] results = reader.DecodeMultiple(bitmap) ?? new Result[0];
                // The order is alphabetical by decoded text, not by position on the page.
                return results.Select(r => r.Text).OrderBy(t => t).ToArray();
            }
        }

        public static int PageCount(string path)
        {
            // If pdfinfo prints no "Pages:" line, the group is empty and int.Parse throws a
            // FormatException.
            return int.Parse(Regex.Match(Run("pdfinfo", "\"" + path + "\""), @"Pages:\s+(\d+)").Groups[1].Value);
        }
    }
}
