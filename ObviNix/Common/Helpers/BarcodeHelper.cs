/*
 * Renders barcodes with BarcodeLib as centered images and turns images into Base64 strings. There
 * are two render methods, one printing the encoded text under the bars and one not. The Base64
 * variants call the matching render method, encode the image in the format the caller picks, and
 * dispose it before returning, so their callers only ever get a string.
 */
using BarcodeLib;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ObviNix.Common.Helpers
{
    public static class BarcodeHelper
    {
        #region Public Static Methods

        /// <summary>
        /// The caller owns the returned image and must dispose it. IncludeLabel true prints the
        /// encoded text beneath the bars.
        /// </summary>
        public static Image GetBarcodeImage(TYPE tipo, string codigo, int width, int height)
        {
            var barcode = new Barcode()
            {
                Alignment = AlignmentPositions.CENTER,
                IncludeLabel = true
            };

            return barcode.Encode(tipo, codigo, width, height);
        }

        /// <summary>
        /// Same as GetBarcodeImage except that IncludeLabel is false, so the image holds only the
        /// bars.
        /// </summary>
        public static Image GetBarcodeImageWithoutLabel(TYPE tipo, string codigo, int width, int height)
        {
            var barcode = new Barcode()
            {
                Alignment = AlignmentPositions.CENTER,
                IncludeLabel = false
            };

            return barcode.Encode(tipo, codigo, width, height);
        }

        /// <summary>
        /// Saves the image into a memory buffer in the given format and Base64-encodes those bytes.
        /// The image is not disposed here, so the caller keeps ownership of it.
        /// </summary>
        public static string ImageToBase64(Image image, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, format);

                return System.Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// The intermediate barcode image is disposed once encoded.
        /// </summary>
        public static string GetBarcodeBase64(TYPE tipo, string codigo, int width, int height, ImageFormat format)
        {
            using (var image = GetBarcodeImage(tipo, codigo, width, height))
            {
                return ImageToBase64(image, format);
            }
        }

        /// <summary>
        /// Same as GetBarcodeBase64 but built through GetBarcodeImageWithoutLabel, so the encoded
        /// picture holds only the bars.
        /// </summary>
        public static string GetBarcodeBase64WithouLabel(TYPE tipo, string codigo, int width, int height, ImageFormat format)
        {
            using (var image = GetBarcodeImageWithoutLabel(tipo, codigo, width, height))
            {
                return ImageToBase64(image, format);
            }
        }

        #endregion Public Static Methods
    }
}
