/*
 * Checks both GetJpegRotation wrappers on JPEGs from TestImages that carry EXIF orientation 6, 2
 * or 8, with 8 stored in big-endian byte order. It also covers a missing file, a null path and a
 * file without EXIF.
 */
using System.Drawing;
using UtilityModule;
using Xunit;

namespace DataModule.Tests
{
    public class ImageTests
    {
        [Fact]
        public void GetJpegRotation_ReadsTheExifOrientation()
        {
            // Orientation 6 means a 90-degree turn with no flip, and ImageUtility maps it to
            // Rotate90.
            string rotated = TestImages.WriteJpeg(8, 4, 6);
            Assert.Equal(RotateFlipType.Rotate90FlipNone, rotated.GetJpegRotation(out int angle, out bool h, out bool v));
            Assert.Equal(90, angle);
            Assert.False(h || v);
            Assert.Equal(UtilityModule.RotationType.Rotate90, ImageUtility.GetJpegRotation(rotated, out angle, out h, out v));

            string mirrored = TestImages.WriteJpeg(8, 4, 2);
            Assert.Equal(RotateFlipType.RotateNoneFlipX, mirrored.GetJpegRotation(out angle, out h, out v));
            Assert.Equal(0, angle);
            Assert.True(h);
            Assert.False(v);
            // A pure mirror leaves the angle at 0, so ImageUtility reports Flip, its fallback
            // case.
            Assert.Equal(UtilityModule.RotationType.Flip, ImageUtility.GetJpegRotation(mirrored, out angle, out h, out v));

            // The same 270 result must come out of big-endian EXIF as out of little-endian EXIF.
            string motorola = TestImages.WriteJpeg(8, 4, 8, bigEndian: true);
            Assert.Equal(RotateFlipType.Rotate270FlipNone, motorola.GetJpegRotation(out angle, out h, out v));
            Assert.Equal(270, angle);
            Assert.Equal(UtilityModule.RotationType.Rotate270, ImageUtility.GetJpegRotation(motorola, out angle, out h, out v));

            // A missing file and a null path both make the image load throw. The throw is caught
            // and read as orientation 1, which means no rotation.
            Assert.Equal(RotateFlipType.RotateNoneFlipNone, "missing.jpg".GetJpegRotation(out angle, out h, out v));
            Assert.Equal(UtilityModule.RotationType.Reset, ImageUtility.GetJpegRotation(null, out angle, out h, out v));
            // A JPEG without an orientation tag also gives Reset.
            Assert.Equal(UtilityModule.RotationType.Reset, ImageUtility.GetJpegRotation(TestImages.WriteJpeg(8, 4), out angle, out h, out v));
        }
    }
}
