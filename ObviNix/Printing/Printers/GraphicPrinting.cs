/*
 * Draws data onto System.Drawing print pages for a named printer, with subclasses filling each
 * page in GeneratePrintingArea. DrawString and DrawStringNewLine share a cursor in XPos and YPos:
 * DrawString moves it right after a piece of text, and DrawStringNewLine moves it down to the left
 * margin for a new line. Zero means the cursor is unset, and it is replaced by the page margin
 * when a draw gives no position; ExecutePrint resets both after printing. String data has escaped
 * backslash-n and backslash-r turned into control characters first.
 */
namespace ObviNix.Printing.Printers
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using Base;

    public abstract class GraphicPrinting<TData> : PrintingBase<TData>
        where TData : class
    {
        protected int XPos { get; set; }
        protected int YPos { get; set; }
        /// <summary>
        /// Layout box size for default rectangles, filled from the margin bounds on first use and
        /// not reset by ExecutePrint, so later jobs keep it.
        /// </summary>
        protected int? MaxWidth { get; set; }
        protected int? MaxHeigth { get; set; }

        protected override TData PreparePrintingData(TData data)
        {
            // Only non-null strings take this path; null or other types reach the base null check.
            if (data is string)
            {
                var str = data as string;

                str = PrepareStringPrintingData(str);

                return str as TData;
            }

            return base.PreparePrintingData(data);
        }

        protected virtual string PrepareStringPrintingData(string data)
        {
            // Turns the two-character escapes backslash-n and backslash-r into a real line feed
            // and carriage return, so a, backslash, n, b prints as two lines.
            return data.Replace(@"\n", "\n").Replace(@"\r", "\r");
        }

        protected void DrawStringNewLine(Graphics graphs, object sender, PrintPageEventArgs args, string text, Font font = null, Brush brush = null, RectangleF rectangle = default(RectangleF), StringFormat format = null)
        {
            // Only a font or brush created as a default during this call is disposed;
            // caller-supplied ones stay open.
            bool defaultFont = font == null, defaultBrush = brush == null;
            DrawStringGeneral(graphs, sender, args, text, ref font, ref brush, ref rectangle, format);
            // The font comes back through ref from DrawStringGeneral, so it is never null here and
            // matches the font that was drawn. Defaults made for this call are disposed after it.
            SizeF stringSize = graphs.MeasureString(text, font);
            // The cast truncates, so text measuring 18.7 high moves YPos from 50 to 68.
            YPos = YPos + (int)stringSize.Height;
            XPos = args.PageSettings.Margins.Left;
            if (defaultFont) font.Dispose();
            if (defaultBrush) brush.Dispose();
        }

        protected void DrawString(Graphics graphs, object sender, PrintPageEventArgs args, string text, Font font = null, Brush brush = null, RectangleF rectangle = default(RectangleF), StringFormat format = null)
        {
            bool defaultFont = font == null, defaultBrush = brush == null;
            DrawStringGeneral(graphs, sender, args, text, ref font, ref brush, ref rectangle, format);
            SizeF stringSize = graphs.MeasureString(text, font);
            XPos = XPos + (int)stringSize.Width;
            if (defaultFont) font.Dispose();
            if (defaultBrush) brush.Dispose();
        }

        /// <summary>
        /// Draws at a point with no layout box, so text does not wrap; a default font and brush
        /// come back through ref for the caller to dispose.
        /// </summary>
        protected void DrawStringGeneral(Graphics graphs, object sender, PrintPageEventArgs args, string text, ref Font font, ref Brush brush, ref PointF point)
        {
            // A default PointF is (0,0), so an explicit point at the page origin is treated as no
            // position.
            if (point == default(PointF))
            {
                //Posición por defecto
                if (XPos == 0)
                {
                    XPos = args.PageSettings.Margins.Left;
                }

                if (YPos == 0)
                {
                    YPos = args.PageSettings.Margins.Top;
                }

                point = new PointF(XPos, YPos);
            }

            if (brush == null)
            {
                //Color por defecto
                brush = new SolidBrush(Color.Black);
            }

            if (font == null)
            {
                //Fuente por defecto
                font = new Font("Times new Roman", 12);
            }

            graphs.DrawString(text, font, brush, point);
        }

        protected void DrawStringGeneral(Graphics graphs, object sender, PrintPageEventArgs args, string text, ref Font font, ref Brush brush, ref RectangleF rectangle, StringFormat format)
        {
            SetDefaultVars(graphs, sender, args, ref font, ref brush, ref rectangle);

            if (format == null)
            {
                graphs.DrawString(text, font, brush, rectangle);
            }
            else
            {
                graphs.DrawString(text, font, brush, rectangle, format);
            }
        }

        private void SetDefaultVars(Graphics graphs, object sender, PrintPageEventArgs args, ref Font font, ref Brush brush, ref RectangleF rectangle)
        {
            // An empty rectangle means the cursor becomes the top-left corner and MaxWidth by
            // MaxHeigth becomes the size.
            if (rectangle == default(RectangleF))
            {
                //Posición por defecto
                if (XPos == 0)
                {
                    XPos = args.PageSettings.Margins.Left;
                }

                if (YPos == 0)
                {
                    YPos = args.PageSettings.Margins.Top;
                }
                PointF point = new PointF(XPos, YPos);

                //Height del Layout por defecto
                if (MaxHeigth == null)
                {
                    MaxHeigth = args.MarginBounds.Height;
                }

                //Width del Layout por defecto
                if (MaxWidth == null)
                {
                    MaxWidth = args.MarginBounds.Width;
                }

                rectangle = new RectangleF(point, new SizeF(MaxWidth.Value, MaxHeigth.Value));
            }

            if (brush == null)
            {
                //Color por defecto
                brush = new SolidBrush(Color.Black);
            }

            if (font == null)
            {
                //Fuente por defecto
                font = new Font("Times new Roman", 12);
            }
        }

        /// <summary>
        /// Shrinks the font by ten percent per round, 12 to 10.8 to 9.72, until the text wrapped at
        /// the proposed width fits both dimensions. Each replaced font is disposed, including the
        /// one passed in once it fails to fit; the returned font belongs to the caller.
        /// </summary>
        protected Font FindBestFitFont(Graphics graphs, string text, Font font, SizeF proposedSize, StringFormat format)
        {
            while (true)
            {
                int chars;
                int lines;
                SizeF stringSize = graphs.MeasureString(text, font, proposedSize, format, out chars, out lines);

                if (stringSize.Height <= proposedSize.Height && stringSize.Width <= proposedSize.Width)
                {
                    return font;
                }

                var currentFont = font;
                font = new Font(font.FontFamily, (float)(font.Size * 0.90));
                currentFont.Dispose();
            }
        }

        /// <summary>
        /// Print runs the PrintPage handler synchronously; one page prints per job unless the
        /// subclass sets args.HasMorePages.
        /// </summary>
        protected override void ExecutePrint(string printerName, TData data)
        {
            PrintDocument pd = new PrintDocument();

            pd.PrinterSettings.PrinterName = printerName;

            pd.PrintPage += (sender, args) =>
            {
                Graphics graphs = args.Graphics;

                SetMargins(data, args);

                GeneratePrintingArea(data, graphs, sender, args);
            };

            pd.Print();
            pd.Dispose();

            //Reset
            XPos = 0;
            YPos = 0;
        }

        protected virtual void SetMargins(TData data, PrintPageEventArgs args)
        {
            // Margins are in hundredths of an inch, so each side gets one hundredth.
            args.PageSettings.Margins = new Margins(1, 1, 1, 1);
        }

        protected abstract void GeneratePrintingArea(TData data, Graphics graphs, object sender, PrintPageEventArgs args);

        /// <summary>
        /// Multiplies by 3.937, the hundredths of an inch per millimetre: 80 mm gives 314.96,
        /// truncated to 314.
        /// </summary>
        protected int ConvertMillimetersToInch(int milimiters)
        {
            return (int)Math.Truncate(milimiters * MILLIMITERS_TO_INCH_MULTIPLIER);
        }

        const decimal MILLIMITERS_TO_INCH_MULTIPLIER = 3.937M;
    }
}
