/*
 * Converts text to and from Base64 through a chosen Encoding, plus a variant that also swaps each
 * adjacent pair of characters in the Base64 text. The variant's encode and decode mirror each
 * other because swapping the pairs twice restores the original order.
 */
using System;
using System.Linq;
using System.Text;

namespace ObviNix.Common.Extensions
{
    public static class EncodingExtension
    {
        private const int CHAR_STEP = 2;
        private const string CHAR_FILLER = "_";

        public static string EncodeBase64(this Encoding encoding, string text)
        {
            if (text == null)
            {
                return null;
            }

            return Convert.ToBase64String(encoding.GetBytes(text));
        }

        public static string DecodeBase64(this Encoding encoding, string encodedText)
        {
            if (encodedText == null)
            {
                return null;
            }

            var textAsBytes = Convert.FromBase64String(encodedText);

            return encoding.GetString(textAsBytes);
        }

        /// <summary>
        /// Null, empty or odd-length input is returned unchanged rather than decoded. Otherwise the
        /// pairs are swapped back, every filler underscore is dropped, and the rest is
        /// Base64-decoded, which throws FormatException if it is not valid Base64.
        /// </summary>
        public static string DecodeMoonWalkBase64(this Encoding encoding, string encodedString)
        {
            if (string.IsNullOrEmpty(encodedString))
            {
                return encodedString;
            }

            if (encodedString.Length % 2 != 0)
            {
                return encodedString;
            }

            /// Realizo el revertido del string por par de caractres
            encodedString = EncodingExtension.RevertStringByCouple(encodedString);
            /// Quito los fillers
            encodedString = encodedString.Replace(CHAR_FILLER, string.Empty);

            /// Realizo el desencode
            return EncodingExtension.DecodeBase64(encoding, encodedString);
        }

        public static string EncodeMoonWalkBase64(this Encoding encoding, string decodedString)
        {
            string encodedString = EncodingExtension.EncodeBase64(encoding, decodedString);

            if (encodedString.Length % 2 != 0)
            {
                encodedString = encodedString + CHAR_FILLER;
            }

            encodedString = EncodingExtension.RevertStringByCouple(encodedString);

            return encodedString;
        }

        /// <summary>
        /// Swaps the two characters within each two-character block, so "abcd" becomes "badc". A
        /// trailing odd character is not copied, which is why callers keep the length even.
        /// </summary>
        private static string RevertStringByCouple(string str)
        {
            StringBuilder bld = new StringBuilder();

            int max = str.Length / CHAR_STEP;

            for (int n = 0; n < max; n++)
            {
                var partStr = str.Substring(n * CHAR_STEP, CHAR_STEP);
                partStr = partStr.Reverse();

                bld.Append(partStr);
            }

            return bld.ToString();
        }
    }
}
