/*
 * Tests for DataUtility image resizing and overlay helpers, for disposal cascading through patient
 * and study models, and for PatientData. The PatientData tests check how birth date, age, gender
 * and validity come from a server birth date or a resident number.
 */
using System;
using System.Drawing;
using System.IO;
using DataModule.Data;
using SimpleAcquisition.SDFiData;
using WebDataModule;
using Xunit;

namespace DataModule.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ResizeImage_CapsTheLongerSideAt2000()
        {
            string source = TestImages.WriteJpeg(3000, 1000);

            // 3000 x 1000 has its longer side over the cap, so it scales by 2000/3000. The height
            // becomes 1000 × 2/3 = 666.67, and the expected 666 shows the result is truncated, not
            // rounded.
            Assert.True(DataUtility.GetNewFileSize(3000, 1000, out int width, out int height, out double scale));
            Assert.Equal(2000, width);
            Assert.Equal(666, height);
            // A longer side of exactly 2000 is not over the cap, so no resize is reported.
            Assert.False(DataUtility.GetNewFileSize(2000, 1500, out width, out height, out scale));

            string resized = DataUtility.ResizeImage(source, 2000, 666);
            // The resized copy is written beside the source, named after it with "_resize.jpg".
            Assert.Equal(Path.Combine(Path.GetDirectoryName(source), Path.GetFileNameWithoutExtension(source) + "_resize.jpg"), resized);
            using (Image image = Image.FromFile(resized))
            {
                Assert.Equal(new Size(2000, 666), image.Size);
            }
        }

        [Fact]
        public void ResizeImage_GivesTheSourceBackAndLogsWhenTheSourceIsMissing()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyyMMdd") + ".log");
            // Only the part of today's log written after this point is checked, so lines from
            // earlier runs cannot satisfy the assertion.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;

            // On failure the source path comes back unchanged, and the error goes to the same
            // daily log file that Log.Write uses.
            Assert.Equal(missing, DataUtility.ResizeImage(missing, 10, 10));

            string added = File.ReadAllText(log).Substring((int)before);
            Assert.Contains("[ERROR] Error occurred while resizing image", added);
        }

        [Fact]
        public void ThicknessAndDrawingOverlay()
        {
            // Thin, Normal and Thick map to 1, 3 and 5.
            Assert.Equal(1, DataUtility.GetThicknessValue(LineThicknessType.Thin));
            Assert.Equal(3, DataUtility.GetThicknessValue(LineThicknessType.Normal));
            Assert.Equal(5, DataUtility.GetThicknessValue(LineThicknessType.Thick));
            Assert.True(DataUtility.IsDrawingOverlay(OverlayType.MultiLength));
            Assert.False(DataUtility.IsDrawingOverlay(OverlayType.Arrow));
        }

        [Fact]
        public void Dispose_OfAPatientWithAStudyEnds()
        {
            PatientDataModel patient = new PatientDataModel("p", "c", "Minji", "", "Kim", DateTime.Today, 2);
            StudyDataModel study = new StudyDataModel("s", DateTime.Today, "d", "", patient);
            patient.StudyList.Add(study);

            // Disposing the patient also disposes its study, which clears the study's parent link
            // and series list.
            patient.Dispose();

            Assert.Null(patient.StudyList);
            Assert.Null(study.Parent);
            Assert.Null(study.SeriesList);

            patient = new PatientDataModel("p", "c", "Minji", "", "Kim", DateTime.Today, 2);
            StudyDataModel kept = new StudyDataModel("k", DateTime.Today, "d", "", patient);
            study = new StudyDataModel("s", DateTime.Today, "d", "", patient);
            patient.StudyList.Add(kept);
            patient.StudyList.Add(study);

            // Disposing one study leaves its sibling in the list, still linked to the patient and
            // still holding its series list.
            study.Dispose();

            Assert.Contains(kept, patient.StudyList);
            Assert.Same(patient, kept.Parent);
            Assert.NotNull(kept.SeriesList);
        }

        /// <summary>
        /// This is the reference age: the year difference, minus one if this year's birthday is
        /// still ahead.
        /// </summary>
        private static int AgeOn(DateTime birth)
        {
            DateTime today = DateTime.Today;
            return today.Year - birth.Year - (today < birth.AddYears(today.Year - birth.Year) ? 1 : 0);
        }

        /// <summary>
        /// Builds a search result from a resident number, which may be null, and an optional birth
        /// date string.
        /// </summary>
        private static PatientData Searched(int? resiNo, string birthDate = null)
        {
            return new PatientData(new OneClickPatientData { pntname = "Kim", pntuid = "c1", resino = resiNo, Birthdate = birthDate });
        }

        [Fact]
        public void PatientData_TakesBirthAndGenderFromTheServerAndResiNo()
        {
            OneClickReceiptPatientData row = new OneClickReceiptPatientData
            {
                Acpt_seq = 4, StatusNo = 2, PatientName = "Kim Minji", PatientID = "c1", DoctorName = "Dr. Lee", ResiNo = 9001012
            };
            // The birth date comes from the server record's string. StatusNo 2 maps to Receipt,
            // and the gender comes from the last digit of ResiNo, where 2 is female.
            PatientData received = new PatientData(row, new OneClickPatientData { Birthdate = "1985-03-04" });
            Assert.Equal(ReceiptStatus.Receipt, received.Status);
            Assert.Equal("Kim Minji", received.PatientName);
            Assert.True(received.IsVisible);
            Assert.Equal(new DateTime(1985, 3, 4), received.BirthDate);
            Assert.Equal(AgeOn(new DateTime(1985, 3, 4)), received.Age);
            Assert.Equal(GenderType.Female, received.Gender);
            Assert.False(received.InvalidRegiNo);

            // 9001011 reads as 900101 followed by 1, giving 1990-01-01 and male.
            PatientData male = Searched(9001011);
            Assert.Equal(new DateTime(1990, 1, 1), male.BirthDate);
            Assert.Equal(GenderType.Male, male.Gender);
            // A six-digit number reads as if padded with a leading zero: 0101053 gives 010105
            // followed by 3, which is 2001-01-05, a male born in the 2000s.
            PatientData padded = Searched(101053);
            Assert.Equal(new DateTime(2001, 1, 5), padded.BirthDate);
            Assert.Equal(GenderType.Male, padded.Gender);
            // 1012254 gives 101225 followed by 4, which is a female born in 2010.
            PatientData female2000 = Searched(1012254);
            Assert.Equal(new DateTime(2010, 12, 25), female2000.BirthDate);
            Assert.Equal(GenderType.Female, female2000.Gender);
            // 12254 padded to 0012254 gives 2000-12-25 with digit 4, and the number still counts
            // as valid.
            PatientData bornIn2000 = Searched(12254);
            Assert.Equal(new DateTime(2000, 12, 25), bornIn2000.BirthDate);
            Assert.Equal(GenderType.Female, bornIn2000.Gender);
            Assert.False(bornIn2000.InvalidRegiNo);

            // Without a resident number the record is invalid, even when a birth date is given.
            Assert.True(Searched(null, "1985-03-04").InvalidRegiNo);
            // A birth date a year in the future gives age 0, not a negative age.
            Assert.Equal(0, Searched(9001011, DateTime.Today.AddYears(1).ToString("yyyy-MM-dd")).Age);

            WebPatientData web = new WebPatientData
            {
                ChartID = "c9", FirstName = "Joon", LastName = "Lee", Gender = 1,
                BirthdayData = new BirthdayData { MilliSecondsSinceEpoch = DataConverter.DateToLong(new DateTime(2000, 6, 1)) }
            };
            // A web patient gets the same name order, a birthday converted from epoch
            // milliseconds, and gender code 1 as male.
            PatientData fromWeb = new PatientData(web);
            Assert.Equal("Lee Joon", fromWeb.PatientName);
            Assert.Equal(new DateTime(2000, 6, 1), fromWeb.BirthDate);
            Assert.Equal(AgeOn(new DateTime(2000, 6, 1)), fromWeb.Age);
            Assert.Equal(GenderType.Male, fromWeb.Gender);
        }

        [Fact]
        public void PatientData_MarksAResiNoOfTheWrongLengthOrDateInvalid()
        {
            // Eight digits is the wrong length, and 9013011 holds month 13. Both are flagged
            // invalid.
            Assert.True(Searched(12345678, "1985-03-04").InvalidRegiNo);
            Assert.True(Searched(9013011).InvalidRegiNo);
        }
    }
}
