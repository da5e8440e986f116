/*
 * Moves images between files, byte arrays, Base64 strings and GDI+ Image objects with
 * System.Drawing, and draws text, pads or resizes images. Base64 output goes through two private
 * ToBase64String overloads chosen by the argument's static type. A Bitmap is encoded as PNG and
 * any other Image as JPEG. Images returned to callers belong to them, and those read from bytes
 * keep using their MemoryStream.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;

namespace ObviNix.Common.Images
{
    public static class ImagesConvertor
    {
        public static string GetString64(string imageLocation)
        {
            var buffer = ReadImageFile(imageLocation);

            return Convert.ToBase64String(buffer);
        }

        public static byte[] ReadImageFile(string imageLocation)
        {
            var fInfo = new FileInfo(imageLocation);
            // The length is read before opening and cast to int, so the file must be under 2 GB.
            // ReadBytes returns fewer bytes if the file shrank in between.
            var filSize = fInfo.Length;

            using (var fStream = new FileStream(imageLocation, FileMode.Open, FileAccess.Read))
            {
                var br = new BinaryReader(fStream);
                return br.ReadBytes((int)filSize);
            }
        }

        public static string GetBase64ImageFromText(string text)
        {
            // Fixed 350x100 canvas; 60-point text is drawn from the top-left corner, and anything
            // past the edges is cut off.
            var width = 350;
            var height = 100;
            var format = PixelFormat.Format32bppArgb;
            // The LawnGreen clear is fully covered by a fill in this color, which MakeTransparent
            // later removes, so only the gray text stays visible.
            var backgroundColor = Color.FromArgb(255, 123, 45, 67);

            using (var image = new Bitmap(width, height, format))
            {
                using (var g = Graphics.FromImage(image))
                {
                    g.Clear(Color.LawnGreen);
                    using (var brush = new SolidBrush(backgroundColor))
                    {
                        g.SmoothingMode = SmoothingMode.None;

                        g.FillRectangle(brush, 0, 0, image.Width, image.Height);
                        var font = new Font("Times New Roman", 60, FontStyle.Regular);
                        g.DrawString(text, font, new SolidBrush(Color.Gray), 0, 0);
                        g.Flush();
                        font.Dispose();
                    }
                    // Every pixel exactly equal to backgroundColor becomes fully transparent.
                    image.MakeTransparent(backgroundColor);
                }

                // A Bitmap argument selects the PNG overload, which keeps the transparency.
                return ToBase64String(image);
            }
        }

        private static string ToBase64String(Bitmap bmp)
        {
            var ms = new MemoryStream();
            bmp.Save(ms, ImageFormat.Png);
            return Convert.ToBase64String(ms.ToArray());
        }

        public static Image GetFromBase64(string base64)
        {
            // FromBase64String throws FormatException on text that is not valid Base64.
            var bytes = Convert.FromBase64String(base64);

            return GetFromBytes(bytes);
        }

        public static Image GetFromBytes(byte[] bytes)
        {
            // The stream is left open, since GDI+ may read from it for as long as the image is
            // used.
            var ms = new MemoryStream(bytes);

            return Image.FromStream(ms);
        }

        public static Image PadImage(Image originalImage)
        {
            // The square side is the larger dimension and the image is centered on white. For
            // example, 200x100 gives a 200x200 canvas with the image drawn at (0, 50).
            var dimension = Math.Max(originalImage.Height, originalImage.Width);

            var squareSize = new Size(dimension, dimension);

            var squareImage = new Bitmap(squareSize.Width, squareSize.Height);

            using (var graphics = Graphics.FromImage(squareImage))
            {
                graphics.FillRectangle(Brushes.White, 0, 0, squareSize.Width, squareSize.Height);

                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;

                // Integer halving puts any odd leftover pixel on the right or bottom. For example,
                // 201x100 has a 50-pixel top margin and a 51-pixel bottom margin.
                var xPos = (squareSize.Width / 2) - (originalImage.Width / 2);
                var yPos = (squareSize.Height / 2) - (originalImage.Height / 2);

                graphics.DrawImage(originalImage, xPos, yPos, originalImage.Width, originalImage.Height);
            }

            return squareImage;
        }

        public static string ConvertToSquareFromBase64(string base64Image)
        {
            // Aspect ratio is not kept, so the image is stretched to a width-by-width square. For
            // example, 300x200 becomes 300x300 before JPEG encoding.
            using (var image = GetFromBase64(base64Image))
            using (var thumbnail = ThumbnailImage(image, image.Width, false, false, default(Color)))
            {
                return ConvertImageToBase64String(thumbnail);
            }
        }

        public static string ConvertImageToBase64String(Image image)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Jpeg);

                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static Image ThumbnailImage(Image sourceImage, int imageSize, bool maintainAspectRatio, bool maintainImageSize, Color backgroundColor)
        {
            var width = imageSize;
            var height = imageSize;
            if (maintainAspectRatio)
            {
                // The desired ratio is always 1 here, so the longer side is kept and the other
                // shrinks. For example, 400x200 into size 100 gives sourceRatio 2, so height
                // becomes 50.
                var sourceRatio = (float)sourceImage.Width / (float)sourceImage.Height;
                var desiredRatio = (float)width / (float)height;
                if (sourceRatio < desiredRatio)
                {
                    width = (int)(height * sourceRatio);
                }
                else if (sourceRatio > desiredRatio)
                {
                    height = (int)(width / sourceRatio);
                }
            }

            // GetThumbnailImage can use a thumbnail embedded in the source image when one is
            // present.
            Image tempImage = sourceImage.GetThumbnailImage(width, height, null, IntPtr.Zero);
            if (maintainImageSize)
            {
                var position = new Point(0, 0);
                // Centers the scaled image on an imageSize square cleared to backgroundColor. In
                // the 100x50 case, position.Y becomes 25.
                if (width != imageSize)
                {
                    position.X = (imageSize - width) / 2;
                }
                if (height != imageSize)
                {
                    position.Y = (imageSize - height) / 2;
                }
                var normalizedImage = new Bitmap(imageSize, imageSize, PixelFormat.Format32bppArgb);
                using (var graphics = Graphics.FromImage(normalizedImage))
                {
                    graphics.Clear(backgroundColor);
                    graphics.DrawImage(tempImage, new Rectangle(position.X, position.Y, width, height), // where on the new one
                        new Rectangle(0, 0, width, height), // what part of the old one
                        GraphicsUnit.Pixel);
                }

                tempImage.Dispose();
                // The result is a separate copy made through a GDI bitmap handle, so
                // normalizedImage can be disposed right after.
                var copy = Image.FromHbitmap(normalizedImage.GetHbitmap());
                normalizedImage.Dispose();
                return copy;
            }
            else
            {
                return tempImage;
            }
        }

        private static Image DrawTextImage(string text, Font font, Color textColor, Color backColor)
        {
            // The 1x1 bitmap only supplies a Graphics for MeasureString. The real bitmap is then
            // sized to the measured text, truncated to whole pixels.
            var img = new Bitmap(1, 1);
            var drawing = Graphics.FromImage(img);

            var textSize = drawing.MeasureString(text, font);

            img.Dispose();
            drawing.Dispose();

            img = new Bitmap((int)textSize.Width, (int)textSize.Height);

            drawing = Graphics.FromImage(img);

            drawing.Clear(backColor);

            Brush textBrush = new SolidBrush(textColor);

            drawing.DrawString(text, font, textBrush, 0, 0);

            // Graphics.Save records the drawing state only; the pixels are already in img.
            drawing.Save();

            textBrush.Dispose();
            drawing.Dispose();

            return img;
        }

        private static string ToBase64String(Image image)
        {
            using (var m = new MemoryStream())
            {
                image.Save(m, ImageFormat.Jpeg);

                return Convert.ToBase64String(m.ToArray());
            }
        }

        public static string TextToBase64Image(string text, Font font, Color? textColor = null, Color? backColor = null)
        {
            // Missing colors default to black text on white.
            textColor = textColor ?? Color.Black;
            backColor = backColor ?? Color.White;

            // The Image overload of ToBase64String is picked here, so text images from this method
            // are JPEG.
            using (var image = DrawTextImage(text, font, textColor.Value, backColor.Value))
            {
                return ToBase64String(image);
            }
        }
    }
}
