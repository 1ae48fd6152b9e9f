using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace DataModule.Tests
{
    internal static class TestImages
    {
        /// <summary>
        /// Writes a JPEG of the given size to a temp file; an orientation above 0 adds an EXIF
        /// block holding that orientation, in Intel ("II") or Motorola ("MM") byte order.
        /// </summary>
        public static string WriteJpeg(int width, int height, int orientation = 0, bool bigEndian = false)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            byte[] jpeg;
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                jpeg = stream.ToArray();
            }
            if (orientation > 0)
            {
                // APP1 "Exif": a TIFF header and one IFD entry, tag 0x0112 (SHORT).
                byte[] exif = bigEndian
                    ? new byte[] { 0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0,
                        (byte)'M', (byte)'M', 0, 42, 0, 0, 0, 8, 0, 1, 0x01, 0x12, 0, 3, 0, 0, 0, 1,
                        0, (byte)orientation, 0, 0, 0, 0, 0, 0 }
                    : new byte[] { 0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0,
                        (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0, 1, 0, 0x12, 0x01, 3, 0, 1, 0, 0, 0,
                        (byte)orientation, 0, 0, 0, 0, 0, 0, 0 };
                jpeg = jpeg.Take(2).Concat(exif).Concat(jpeg.Skip(2)).ToArray();
            }
            File.WriteAllBytes(path, jpeg);
            return path;
        }
    }
}
