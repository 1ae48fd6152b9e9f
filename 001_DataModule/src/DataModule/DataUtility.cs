using LogModule;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using UtilityModule;

namespace DataModule
{
    public class DataUtility
    {        
        // 선굵기 구하기
        public static double GetThicknessValue(LineThicknessType type)
        {
            // Any type other than Normal and Thick gets 1.
            double result = 1;
            switch (type)
            {
                case LineThicknessType.Normal:
                    result = 3;
                    break;
                case LineThicknessType.Thick:
                    result = 5;
                    break;
                default:
                    break;
            }
            return result;
        }

        // 환자 성별 표시
        public static string GenderToStr(GenderType type)
        {
            // Uses different resource keys from DataConverter.GetPatientGenderStr. An unlisted
            // value returns an empty string.
            string resultStr = string.Empty;
            switch(type)
            {
                case GenderType.None:
                    resultStr = Application.Current.FindResource("Gender_None").ToString();
                    break;
                case GenderType.Female:
                    resultStr = Application.Current.FindResource("Gender_Female").ToString();
                    break;
                case GenderType.Male:
                    resultStr = Application.Current.FindResource("Gender_Male").ToString();
                    break;
                case GenderType.Other:
                    resultStr = Application.Current.FindResource("Gender_Other").ToString();
                    break;
            }
            return resultStr;
        }

        /// <summary>
        /// Caps the longer side at 2000 and keeps the aspect ratio. It returns false with the
        /// original size when neither side exceeds 2000. For example, 4000x3000 gives scale 0.5 and
        /// 2000x1500, and 3000x5000 gives 0.4 and 1200x2000.
        /// </summary>
        public static bool GetNewFileSize(int originWidth, int originHeight, out int newWidth,
            out int newHeight, out double sizeScale)
        {
            newWidth = originWidth;
            newHeight = originHeight;
            sizeScale = 1.0;
            try
            {
                bool isBiggerWidth = originWidth > 2000;
                bool isBiggerHeight = originHeight > 2000;

                if (!isBiggerWidth && !isBiggerHeight)
                {
                    return false;
                }

                // 가로 사이즈가 크거나 가로 세로 모두 큰 경우 : 가로 사이즈를 2000으로
                if (originWidth > originHeight)
                {
                    sizeScale = 2000.0 / originWidth;
                    newWidth = 2000;
                    // The cast truncates. For example, 3001x1000 gives 1000 × 0.66644 = 666.44,
                    // which becomes 666.
                    newHeight = (int)(originHeight * sizeScale);
                }
                else // 세로 사이즈가 더 큰 경우 : 세로 사이즈를 2000으로
                {
                    sizeScale = 2000.0 / originHeight;
                    newHeight = 2000;
                    newWidth = (int)(originWidth * sizeScale);
                }

                return true;
            }
            catch(Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// JPEG 이미지 크기를 줄이기
        /// </summary>
        /// <param name="sourceFilePath">원본 이미지 경로</param>
        /// <param name="newWidth">줄일 너비</param>
        /// <param name="newHeight">줄일 높이</param>
        /// <param name="targetFilePath">저장 경로 (null 또는 빈 문자열이면 원본 폴더에 "_resize"를 붙인 이름으로 저장)</param>
        /// <returns>저장된 파일 경로</returns>
        public static string ResizeImage(string sourceFilePath, int newWidth, int newHeight, string targetFilePath = null)
        {
            // These run outside the try, so a path that Path.Combine rejects, such as a null
            // directory, throws to the caller instead of returning the source path.
            string dir = System.IO.Path.GetDirectoryName(sourceFilePath);
            string nameWithoutExt = System.IO.Path.GetFileNameWithoutExtension(sourceFilePath);
            string ext = System.IO.Path.GetExtension(sourceFilePath);
            string newFilePath = $"{nameWithoutExt}_resize{ext}";
            if (string.IsNullOrEmpty(targetFilePath))
            {
                targetFilePath = System.IO.Path.Combine(dir, newFilePath);
            }


            try
            {
                using (Image img = Image.FromFile(sourceFilePath))
                {
                    // Draws to exactly newWidth by newHeight, so a size from GetNewFileSize is
                    // needed to keep proportions.
                    using (Bitmap resized = new Bitmap(newWidth, newHeight))
                    {
                        using (Graphics g = Graphics.FromImage(resized))
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.DrawImage(img, 0, 0, newWidth, newHeight);

                            // 원본 포맷 유지
                            resized.Save(targetFilePath, img.RawFormat);
                        }
                    }
                }

                // On any failure the source path comes back instead. Callers can only detect
                // failure by comparing the result with sourceFilePath. Saving over the source
                // itself fails while img holds the file open.
                return targetFilePath;
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred while resizing image: " + ex.Message);

                // 오류 발생 시 원본 파일 경로라도 넘겨주기
                return sourceFilePath;
            }
        }

        /// <summary>
        /// 드로잉 오버레이인지 판별
        /// </summary>
        /// <param name="overlay">오버레이 종류</param>
        /// <returns></returns>
        public static bool IsDrawingOverlay(OverlayType overlay)
        {
            // Only these three overlay types count as drawings.
            if(overlay == OverlayType.FreeDraw || overlay == OverlayType.MultiLength || overlay == OverlayType.Length)
            {
                return true;
            }
            return false;
        }        
    }
}
