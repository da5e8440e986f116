// Replacement for the BarcodeLib library with the members ObviNix calls; no served package draws linear
// barcodes, so it draws Code 128 bars itself (subset C for an even count of digits, else subset B).
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BarcodeLib
{
    public enum TYPE
    {
        CODE128
    }

    public enum AlignmentPositions
    {
        CENTER
    }

    public class Barcode
    {
        private const int StartB = 104, StartC = 105, Stop = 106, QuietModules = 10;

        // Bar and space widths of each Code 128 symbol value, in modules; the stop symbol adds a final bar.
        private static readonly string[] Patterns =
        {
            "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
            "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
            "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
            "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
            "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
            "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
            "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
            "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
            "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
            "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
            "114131", "311141", "411131", "211412", "211214", "211232", "2331112"
        };

        /// <summary>
        /// BarcodeLib lets Alignment place the bars. This stub's Encode never reads this property
        /// and always centres the bars.
        /// </summary>
        public AlignmentPositions Alignment { get; set; } = AlignmentPositions.CENTER;

        public bool IncludeLabel { get; set; }

        public Image Encode(TYPE iType, string StringToEncode, int Width, int Height)
        {
            var modules = new List<bool>();
            foreach (var value in Symbols(StringToEncode))
            {
                var bar = true;
                foreach (var width in Patterns[value])
                {
                    for (var i = 0; i < width - '0'; i++) modules.Add(bar);
                    bar = !bar;
                }
            }

            var moduleWidth = Width / (modules.Count + 2 * QuietModules);
            if (moduleWidth < 1)
                throw new ArgumentException("El ancho no alcanza para las barras del codigo", nameof(Width));
            var left = (Width - modules.Count * moduleWidth) / 2;

            var image = new Bitmap(Width, Height);
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericMonospace, 10))
            {
                g.Clear(Color.White);
                var barHeight = IncludeLabel ? Height - font.Height : Height;
                for (var i = 0; i < modules.Count; i++)
                    if (modules[i]) g.FillRectangle(Brushes.Black, left + i * moduleWidth, 0, moduleWidth, barHeight);
                if (IncludeLabel)
                    g.DrawString(StringToEncode, font, Brushes.Black, new RectangleF(0, barHeight, Width, font.Height),
                        new StringFormat { Alignment = StringAlignment.Center });
            }
            return image;
        }

        /// <summary>Start symbol, data symbols and check symbol (weighted sum modulo 103), then stop.</summary>
        private static List<int> Symbols(string data)
        {
            var digitsOnly = data.Length > 0 && data.Length % 2 == 0;
            foreach (var c in data) digitsOnly &= c >= '0' && c <= '9';

            // BarcodeLib's Code 128 encoder switches between subsets A, B and C inside the data as
            // needed. This stub uses one subset for the whole text and throws ArgumentException
            // for control characters that subset A would encode.
            var symbols = new List<int> { digitsOnly ? StartC : StartB };
            if (digitsOnly)
                for (var i = 0; i < data.Length; i += 2) symbols.Add(int.Parse(data.Substring(i, 2)));
            else
                foreach (var c in data)
                {
                    if (c < ' ' || c > '~')
                        throw new ArgumentException("Caracter fuera de Code 128 B: " + (int)c, nameof(data));
                    symbols.Add(c - ' ');
                }

            var check = symbols[0];
            for (var i = 1; i < symbols.Count; i++) check += i * symbols[i];
            symbols.Add(check % 103);
            symbols.Add(Stop);
            return symbols;
        }
    }
}
