/*
 * Builds an ESC/POS byte stream for a receipt and sends it unchanged to a Windows printer through
 * the spooler. Subclasses supply DocName and GeneratePrintingArea, which writes the body with the
 * protected helpers; each helper appends control bytes and text to the one BinaryWriter they
 * share. GetDocumentBytes wraps that body between a printer reset and a paper cut, and
 * ExecutePrint hands the resulting bytes to the spooler as a RAW job of one page. A failed spooler
 * step ends in a Win32Exception.
 */
using ObviNix.Printing.Printers.Base;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ObviNix.Printing.Printers
{
    public abstract class EscPosPrinting<TData> : PrintingBase<TData> where TData : class
    {
        /// <summary>
        /// RAW tells the spooler to pass the bytes to the device without rendering them, so the
        /// ESC/POS commands reach the printer exactly as written.
        /// </summary>
        private const string DOC_DATA_TYPE = "RAW";
        /// <summary>
        /// Level 1 matches the DOC_INFO_1 structure passed to StartDocPrinter.
        /// </summary>
        private const int PRINTER_LEVEL = 1;
        private const int PRINTER_POINT_HANDLER = 0;
        protected const int BIG_FONT_TO_NORMAL_FONT_CHAR_MULTIPLIER = 2;

        /// <summary>
        /// Code page 437 is the single-byte encoding WriteText uses for all printed text.
        /// </summary>
        public const string PAGE_CODE = "IBM437";
        public const char NUL = '\x00';
        public const char FF = '\x0C';
        public const char LF = '\x0A';
        public const char ESC = '\x1B';
        public const char ETX = '\x03';
        public const char NL = '\n';
        public const char GS = '\x1D';
        public const char TAB = '\x09';
        public const char VT = '\x0B';
        public const char CR = '\r';
        public const char CAN = '\x18';
        public const char DLE = '\x10';
        public const char EOT = '\x04';
        public const char FS = '\x1C';
        public const char INI = '@';
        public const char LS = '3';

        /// <summary>
        /// Alignment is sent as ESC, this byte, then one of the three values below; the printer
        /// keeps it for the following lines until another alignment is sent.
        /// </summary>
        public const byte AlignByte = 0x61;
        public const byte LeftByte = 0x30;
        public const byte CenterByte = 0x31;
        public const byte RightByte = 0x32;

        /// <summary>
        /// Print mode is sent as ESC, this byte, then one mode value; the values are bit flags, so
        /// BigFontByte is the double-height and double-width bits together (0x10 | 0x20 = 0x30).
        /// </summary>
        public const byte FontByte = 0x21;
        public const byte NormalFontByte = 0x00;
        public const byte SmallFontByte = 0x01;
        public const byte NormalBoldFontByte = 0x08;
        public const byte NormalDoubleHigthFontByte = 0x10;
        public const byte NormalDoubleWidthFontByte = 0x20;
        public const byte BigFontByte = 0x30;

        /// <summary>
        /// A cut is sent as GS, this byte, then a mode value; CutPaper sends PartialCutByte.
        /// </summary>
        public const byte CutPaperByte = 0x56;
        public const byte FullCutByte = 0x42;
        public const byte PartialCutByte = 0x42;


        protected abstract string DocName { get; }
        protected abstract void GeneratePrintingArea(BinaryWriter bw, TData data);

        /// <summary>
        /// Write(char) goes through the writer's UTF-8 encoding, which gives one byte for each of
        /// these ASCII control characters, and Write(byte) writes the byte as is, so each alignment
        /// helper emits exactly three bytes.
        /// </summary>
        protected void LeftAlign(BinaryWriter bw)
        {
            bw.Write(ESC);
            bw.Write(AlignByte);
            bw.Write(LeftByte);
        }

        protected void Center(BinaryWriter bw)
        {
            bw.Write(ESC);
            bw.Write(AlignByte);
            bw.Write(CenterByte);
        }

        protected void RightAlign(BinaryWriter bw)
        {
            bw.Write(ESC);
            bw.Write(AlignByte);
            bw.Write(RightByte);
        }

        /// <summary>
        /// Converting through code page 437 makes each character one byte; characters the code page
        /// lacks become the encoding's fallback character instead of throwing. Writing the byte
        /// array bypasses the writer's UTF-8 encoding, which would emit multi-byte sequences for
        /// accented text.
        /// </summary>
        protected void WriteText(BinaryWriter bw, string text)
        {
            var encoding = Encoding.GetEncoding(PAGE_CODE);
            var encodedBytes = encoding.GetBytes(text);
            bw.Write(encodedBytes);
        }

        protected void Separator(BinaryWriter bw, int separatorLength, char separatorChar)
        {
            // PadLeft on an empty string yields separatorLength copies of the character, e.g. 5
            // and '-' give "-----", printed in normal mode and ended with a line feed; a negative
            // length throws ArgumentOutOfRangeException.
            Normal(bw, string.Empty.PadLeft(separatorLength, separatorChar), true);
        }

        protected void EmptySeparator(BinaryWriter bw)
        {
            // Feeds one blank line without changing the current print mode.
            bw.Write(LF);
        }

        /// <summary>
        /// Each text helper sets its own print mode before the text, so a mode left by an earlier
        /// call never carries over; with line false the line stays open and another helper can
        /// continue it in a different mode.
        /// </summary>
        protected void Normal(BinaryWriter bw, string text, bool line = true)
        {
            bw.Write(ESC);
            bw.Write(FontByte);
            bw.Write(NormalFontByte);

            WriteText(bw, text);

            if (line)
            {
                bw.Write(LF);
            }
        }

        protected void Small(BinaryWriter bw, string text, bool line = true)
        {
            bw.Write(ESC);
            bw.Write(FontByte);
            bw.Write(SmallFontByte);

            WriteText(bw, text);

            if (line)
            {
                bw.Write(LF);
            }
        }

        protected void NormalBold(BinaryWriter bw, string text, bool line = true)
        {
            bw.Write(ESC);
            bw.Write(FontByte);
            bw.Write(NormalBoldFontByte);

            WriteText(bw, text);

            if (line)
            {
                bw.Write(LF);
            }
        }

        protected void NormalDoubleHeight(BinaryWriter bw, string text, bool line = true)
        {
            bw.Write(ESC);
            bw.Write(FontByte);
            bw.Write(NormalDoubleHigthFontByte);

            WriteText(bw, text);

            if (line)
            {
                bw.Write(LF);
            }
        }

        protected void NormalDoubleWidth(BinaryWriter bw, string text, bool line = true)
        {
            bw.Write(ESC);
            bw.Write(FontByte);
            bw.Write(NormalDoubleWidthFontByte);

            WriteText(bw, text);

            if (line)
            {
                bw.Write(LF);
            }
        }

        protected void Big(BinaryWriter bw, string text, bool line = true)
        {
            bw.Write(ESC);
            bw.Write(FontByte);
            bw.Write(BigFontByte);

            WriteText(bw, text);

            if (line)
            {
                bw.Write(LF);
            }
        }

        protected void Initialize(BinaryWriter bw)
        {
            bw.Write(ESC);
            bw.Write(INI);
        }

        protected void Finish(BinaryWriter bw)
        {
            bw.Write(ETX);
        }

        protected void CutPaper(BinaryWriter bw)
        {
            // The line feed ends any open text line so it is printed before the cut.
            bw.Write(LF);
            bw.Write(GS);
            bw.Write(CutPaperByte);
            bw.Write(PartialCutByte);
            bw.Write(ETX);
        }

        /// <summary>
        /// The reset comes first so the body starts from default modes, and the cut and closing
        /// bytes come last. Flush pushes buffered bytes into the stream before ToArray copies it;
        /// the returned array stays valid after both usings dispose.
        /// </summary>
        protected virtual byte[] GetDocumentBytes(TData data)
        {
            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {
                    Initialize(bw);
                    GeneratePrintingArea(bw, data);
                    CutPaper(bw);
                    Finish(bw);
                    bw.Flush();
                    return ms.ToArray();
                }
            }
        }

        protected override void ExecutePrint(string printerName, TData data)
        {
            var bytes = GetDocumentBytes(data);

            // DocName becomes the job name shown in the spooler queue.
            var di = new NativePrinterMethods.DOC_INFO_1
            {
                pDataType = DOC_DATA_TYPE,
                pDocName = DocName
            };
            // This zero value is replaced by the handle OpenPrinter returns through its out
            // parameter.
            var hPrinter = new IntPtr(PRINTER_POINT_HANDLER);

            // Normalize puts the name into Unicode form C before the lookup. The handle is needed
            // by every later call and is released by ClosePrinter on the success path and on the
            // short-write path.
            bool printResult = NativePrinterMethods.OpenPrinter(printerName.Normalize(), out hPrinter, IntPtr.Zero);
            if (printResult)
            {
                var startResult = NativePrinterMethods.StartDocPrinter(hPrinter, PRINTER_LEVEL, di);
                if (startResult)
                {
                    // A failed or short write throws once the document is ended and the printer
                    // closed.
                    int written;
                    // WritePrinter takes a pointer, so the managed bytes are copied into unmanaged
                    // memory of the same length, which is freed after the write.
                    var ptrUnmanagedBytes = Marshal.AllocCoTaskMem(bytes.Length);
                    Marshal.Copy(bytes, 0, ptrUnmanagedBytes, bytes.Length);
                    var pageResult = NativePrinterMethods.StartPagePrinter(hPrinter);
                    if (pageResult)
                    {
                        NativePrinterMethods.WritePrinter(hPrinter, ptrUnmanagedBytes, bytes.Length, out written);
                        NativePrinterMethods.EndPagePrinter(hPrinter);
                    }
                    else
                    {
                        // A Win32Exception built without arguments takes the last Win32 error code
                        // of the failed call.
                        throw new Win32Exception();
                    }
                    Marshal.FreeCoTaskMem(ptrUnmanagedBytes);
                    NativePrinterMethods.EndDocPrinter(hPrinter);
                    // Compares the count the spooler reports as written with the full document
                    // length.
                    if (written != bytes.Length)
                    {
                        NativePrinterMethods.ClosePrinter(hPrinter);
                        throw new Win32Exception();
                    }
                }
                else
                {
                    throw new Win32Exception();
                }
                NativePrinterMethods.ClosePrinter(hPrinter);
            }
            else
            {
                throw new Win32Exception();
            }

        }
    }
}
