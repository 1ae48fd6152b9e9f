using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

namespace UtilityModule
{
    public static class ExtensionUtility
    {
        #region Enum
        /// <summary>
        /// The member's Description text, else its name.
        /// </summary>
        public static string GetDescriptionFromEnumValue(this Enum value)
        {
            var attribute = value.GetType().GetField(value.ToString())?
                .GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
            return attribute != null ? attribute.Description : value.ToString();
        }
        #endregion

        #region Collection
        public static bool IsNullOrEmpty<T>(this List<T> list)
        {
            return list == null || list.Count == 0;
        }
        #endregion

        #region Date
        /// <summary>
        /// Whole years from the birth date to today; negative for a date in the future.
        /// </summary>
        public static int GetAge(this DateTime birthDate)
        {
            DateTime today = DateTime.Today;
            int age = today.Year - birthDate.Year;
            if (birthDate.Date > today.AddYears(-age))
            {
                age--;
            }
            return age;
        }
        #endregion

        #region Image
        /// <summary>
        /// Reads the EXIF orientation (0x0112). No file, no tag or an unreadable file gives no
        /// rotation and no flip.
        /// </summary>
        public static RotateFlipType GetJpegRotation(this string path, out int angle, out bool horizontalFlip, out bool verticalFlip)
        {
            angle = 0;
            horizontalFlip = false;
            verticalFlip = false;
            switch (ReadOrientation(path))
            {
                case 2:
                    horizontalFlip = true;
                    return RotateFlipType.RotateNoneFlipX;
                case 3:
                    angle = 180;
                    return RotateFlipType.Rotate180FlipNone;
                case 4:
                    verticalFlip = true;
                    return RotateFlipType.RotateNoneFlipY;
                case 5:
                    angle = 90;
                    horizontalFlip = true;
                    return RotateFlipType.Rotate90FlipX;
                case 6:
                    angle = 90;
                    return RotateFlipType.Rotate90FlipNone;
                case 7:
                    angle = 270;
                    horizontalFlip = true;
                    return RotateFlipType.Rotate270FlipX;
                case 8:
                    angle = 270;
                    return RotateFlipType.Rotate270FlipNone;
                default:
                    return RotateFlipType.RotateNoneFlipNone;
            }
        }

        private static int ReadOrientation(string path)
        {
            const int orientationId = 0x0112;
            try
            {
                using (Image image = Image.FromFile(path))
                {
                    if (Array.IndexOf(image.PropertyIdList, orientationId) < 0)
                    {
                        return 1;
                    }
                    // libgdiplus keeps the file's byte order; orientation is 1 to 8, so one byte is 0.
                    byte[] value = image.GetPropertyItem(orientationId).Value;
                    return value[0] | value[1];
                }
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Decoded at the given width and fully read, so the file is not held open; null when the
        /// file is missing or cannot be decoded.
        /// </summary>
        public static BitmapImage LoadBitmapImage(this string path, int decodePixelWidth)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    return ImageUtility.LoadBitmap(stream, decodePixelWidth);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
