/*
 * Gives chart colours as hex strings from a fixed eight-entry palette, repeating it when more are
 * asked for, and can pick a random named colour or format a Color as hex or RGB text. GetColors
 * reads the public palette list at each call, so the list's current Count sets where the wrap
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ObviNix.Common
{
    public static class ColorHelper
    {
        public static List<string> ColoresParaGraficos = InicializarColores();
        public static Random randomGen = new Random();

        public static List<string> InicializarColores()
        {
            return new List<string>()
            {
                "#f16f55",
                "#f1e455",
                "#b8f3f9",
                "#c4b8f9",
                "#f04c59",
                "#a3999a",
                "#efcc4d",
                "#b080bc",
            };
        }

        /// <summary>
        /// Draws from every KnownColor member, which includes system UI colours as well as the
        /// named web colours.
        /// </summary>
        public static Color GenerateColor()
        {
            var values = Enum.GetValues(typeof(KnownColor));
            return Color.FromKnownColor((KnownColor)values.GetValue(randomGen.Next(values.Length)));
        }

        public static List<string> GetColors(int cant)
        {
            List<string> colores = new List<string>();
            // A cant of zero or less returns an empty list.
            for (int i = 0; i < cant; i++)
            {
                if (i < ColoresParaGraficos.Count)
                {
                    colores.Add(ColoresParaGraficos[i]);
                }
                else
                {
                    // Wraps round the palette. With 8 colours, i = 10 gives vueltas = 1 and index 2,
                    // so the third colour repeats.
                    var vueltas = i / ColoresParaGraficos.Count;
                    colores.Add(ColoresParaGraficos[i - ColoresParaGraficos.Count * vueltas]);
                }
            }
            return colores;
        }

        /// <summary>
        /// Alpha is dropped: R 255, G 16, B 32 gives "#FF1020".
        /// </summary>
        public static string HexConverter(Color c)
        {
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }

        public static string RGBConverter(Color c)
        {
            return "RGB(" + c.R.ToString() + "," + c.G.ToString() + "," + c.B.ToString() + ")";
        }
    }
}
