using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace UtilityModule
{
    public enum RotationType
    {
        Reset = 0,
        Rotate90,
        Rotate180,
        Rotate270,
        Flip,
    }

    public static class ImageUtility
    {
        /// <summary>
        /// The same EXIF reading as ExtensionUtility.GetJpegRotation; angle is the turn in
        /// degrees. Reset when there is nothing to undo.
        /// </summary>
        public static RotationType GetJpegRotation(string path, out int angle, out bool isHFlip, out bool isVFlip)
        {
            if (path.GetJpegRotation(out angle, out isHFlip, out isVFlip) == RotateFlipType.RotateNoneFlipNone)
            {
                return RotationType.Reset;
            }
            switch (angle)
            {
                case 90:
                    return RotationType.Rotate90;
                case 180:
                    return RotationType.Rotate180;
                case 270:
                    return RotationType.Rotate270;
                default:
                    return RotationType.Flip;
            }
        }

        public static ImageSource ConvertImage(System.Drawing.Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                return LoadBitmap(stream, 0);
            }
        }

        /// <summary>
        /// Reads the whole stream (CacheOption.OnLoad) and freezes the result; a width of 0 keeps
        /// the image's own width.
        /// </summary>
        internal static BitmapImage LoadBitmap(Stream stream, int decodePixelWidth)
        {
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.DecodePixelWidth = decodePixelWidth;
            bitmap.StreamSource = stream;
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
    }
}
