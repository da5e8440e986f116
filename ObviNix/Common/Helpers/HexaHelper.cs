using System;
using System.Linq;

namespace ObviNix.Common.Helpers
{
    public static class HexaHelper
    {
        /// <summary>
        /// Reads a hex string, its bytes optionally split by separator, hexaSize characters a byte.
        /// </summary>
        public static byte[] GetBytesFromHexa(string hexa, string separator, int hexaSize)
        {
            if (!string.IsNullOrEmpty(separator))
                hexa = hexa.Replace(separator, string.Empty);

            var bytes = new byte[hexa.Length / hexaSize];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexa.Substring(i * hexaSize, hexaSize), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Two upper-case hex digits a byte, joined by separator.
        /// </summary>
        public static string GetHexaStringFromBytes(byte[] bytes, string separator)
        {
            return string.Join(separator, bytes.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Reads the first hexaSize digits of a hex string, most significant first; a shorter string
        /// is padded with leading zeros.
        /// </summary>
        public static long GetBigEndianDecimal(string hexa, int hexaSize)
        {
            return Convert.ToInt64(hexa.PadLeft(hexaSize, '0').Substring(0, hexaSize), 16);
        }

        public static int ConvertByteSizeToHexaSize(int byteSize, int hexaSizeByByte)
        {
            return byteSize * hexaSizeByByte;
        }
    }
}
