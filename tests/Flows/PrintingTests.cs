/*
 * Runs the raw, text, drawn-page and fiscal printing bases through four small subclasses, each of
 * which turns one string into printer output. Each test gets its own temporary folder holding a
 * single POS printer folder. The constructor publishes that folder through SPOOLER_DIR and Dispose
 * deletes it, so raw jobs can be read back as numbered .prn files. The drawn-page test instead
 * polls the user's PDF folder for a new file. The fiscal test only checks the lines that are
 * generated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using ObviNix.Exceptions;
using ObviNix.Printing.Printers;
using Xunit;

namespace ObviNix.Tests.Flows
{
    /// <summary>
    /// ESC/POS ticket whose body centers the data and prints it in the big style, then left-aligns
    /// a fixed total line; the base class adds the bytes before and after this body.
    /// </summary>
    public class TicketPrinting : EscPosPrinting<string>
    {
        protected override string DocName => "Ticket";
        protected override void GeneratePrintingArea(BinaryWriter bw, string data)
        {
            Center(bw);
            Big(bw, data);
            LeftAlign(bw);
            Normal(bw, "Total 10");
        }
    }

    public class LinesPrinting : TextPrinting<string>
    {
        /// <summary>
        /// Each '|' in the data starts a new printing line.
        /// </summary>
        protected override List<string> GeneratePrintingArea(string data) => data.Split('|').ToList();
    }

    public class PagePrinting : GraphicPrinting<string>
    {
        protected override void GeneratePrintingArea(string data, Graphics graphs, object sender, PrintPageEventArgs args)
        {
            DrawStringNewLine(graphs, sender, args, data);
        }
    }

    public class FiscalLines : FiscalPrinting<string>
    {
        protected override string GetRawTextPrintingData(string data) => data;
        /// <summary>
        /// Exposes the protected line generation so the test can check the lines without sending a
        /// job.
        /// </summary>
        public List<string> Lines(string data) => GeneratePrintingArea(data);
    }

    /// <summary>
    /// F16: raw jobs reach the spooler stand-in (a printer is a folder under SPOOLER_DIR, a job a file in it);
    /// drawn pages reach the CUPS queue "PDF" (cups-pdf writes them to ~/PDF), as .ci/run prepares.
    /// </summary>
    public class PrintingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh folder and job
        /// numbering starts again at 1.
        /// </summary>
        private readonly string spool = Path.Combine(Path.GetTempPath(), "spool-" + Guid.NewGuid().ToString("N"));

        public PrintingTests()
        {
            // Only the POS printer exists, so any other name, such as NOPE, is an unknown printer.
            Directory.CreateDirectory(Path.Combine(spool, "POS"));
            // Process-wide variable, set before any Print call so the printing bases find this
            // folder.
            Environment.SetEnvironmentVariable("SPOOLER_DIR", spool);
        }

        public void Dispose() => Directory.Delete(spool, true);

        /// <summary>
        /// Reads job number id of the POS printer; jobs are numbered from 1 in the order they are
        /// sent.
        /// </summary>
        private byte[] Job(int id) => File.ReadAllBytes(Path.Combine(spool, "POS", id + ".prn"));

        [Fact]
        public void EscPos_ticket_reaches_the_spooler_as_one_raw_job()
        {
            new TicketPrinting().Print("POS", "Año");

            // The whole ticket is compared as job 1: a fixed byte prefix with the encoded big
            // text, then the total line as plain ASCII, then a fixed byte tail.
            var expected = new byte[] { 0x1B, 0x40, 0x1B, 0x61, 0x31, 0x1B, 0x21, 0x30, (byte)'A', 0xA4, (byte)'o', 0x0A, 0x1B, 0x61, 0x30, 0x1B, 0x21, 0x00 }
                .Concat("Total 10".Select(c => (byte)c))
                .Concat(new byte[] { 0x0A, 0x0A, 0x1D, 0x56, 0x42, 0x03, 0x03 });
            Assert.Equal(expected, Job(1));
        }

        [Fact]
        public void Raw_printing_fails_on_an_unknown_printer_or_no_data()
        {
            // An unknown printer fails with Win32Exception for both the ESC/POS and the text
            // bases, while null data fails with GenericException.
            Assert.Throws<Win32Exception>(() => new TicketPrinting().Print("NOPE", "x"));
            Assert.Throws<Win32Exception>(() => new LinesPrinting().Print("NOPE", "x"));
            Assert.Throws<GenericException>(() => new TicketPrinting().Print("POS", null));
        }

        [Fact]
        public void Text_goes_out_in_jobs_of_at_most_1000_characters_without_splitting_a_line()
        {
            string a = new string('a', 400), b = new string('b', 400), c = new string('c', 400);

            // The "\\r\\n" here is literal backslash text, and the expected output shows it
            // becomes a line break. Lines a and b (400 characters each) fit in one 1000-character
            // job, but adding c would not, so c goes out as job 2.
            new LinesPrinting().Print("POS", a + "|" + b + "\\r\\n" + c);

            Assert.Equal("\r" + a + "\r\n" + b + "\r\n", File.ReadAllText(Path.Combine(spool, "POS", "1.prn")));
            Assert.Equal(c, File.ReadAllText(Path.Combine(spool, "POS", "2.prn")));
        }

        [Fact]
        public void Drawn_page_reaches_the_cups_pdf_queue()
        {
            var output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(output);
            int before = Directory.GetFiles(output, "*.pdf").Length;

            new PagePrinting().Print("PDF", "Ticket\\nTotal 10");

            // Polls up to 60 times, 500 ms apart (about 30 seconds), because the PDF file appears
            // after Print returns.
            for (int i = 0; i < 60 && Directory.GetFiles(output, "*.pdf").Length == before; i++)
            {
                Thread.Sleep(500);
            }
            Assert.Equal(before + 1, Directory.GetFiles(output, "*.pdf").Length);
        }

        [Fact]
        public void Fiscal_text_drops_accents_and_goes_out_line_by_line()
        {
            // The accents are dropped, the degree sign becomes a space, Ñ becomes N, both \r\n and
            // \n end a line, and the trailing newline leaves an empty last line.
            Assert.Equal(new[] { "Seccion 2 ", "Nandu", "" }, new FiscalLines().Lines("Sección 2°\r\nÑandú\n"));
        }
    }
}
