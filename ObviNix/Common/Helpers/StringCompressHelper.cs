/*
 * Turns any string into base64 text of its GZip-compressed UTF-16 bytes, and back again. The two
 * methods must be used as a pair, since both sides assume UTF-16.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace ObviNix.Common.Helpers
{
    public static class StringCompressHelper
    {
        /// <summary>
        /// Comprime una cadena en base64
        /// </summary>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public static string Compress(string base64String)
        {
            // Encoding.Unicode is UTF-16, two bytes per character, so "ab" becomes 4 bytes before
            // compression.
            using (var msi = new MemoryStream(Encoding.Unicode.GetBytes(base64String)))
            using (var mso = new MemoryStream())
            {
                // The GZip stream is disposed before ToArray so that its final block and footer
                // are written to mso.
                using (var gs = new GZipStream(mso, CompressionMode.Compress)) msi.CopyTo(gs);
                return Convert.ToBase64String(mso.ToArray());
            }
        }
        /// <summary>
        /// Descomprime una cadena en base64
        /// </summary>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public static string Decompress(string base64String)
        {
            // Input that is not base64 throws FormatException here. Base64 that is not GZip data
            // fails in the decompress step.
            using (var msi = new MemoryStream(Convert.FromBase64String(base64String)))
            using (var mso = new MemoryStream())
            {
                using (var gs = new GZipStream(msi, CompressionMode.Decompress)) gs.CopyTo(mso);
                return Encoding.Unicode.GetString(mso.ToArray());
            }
        }
    }
}
