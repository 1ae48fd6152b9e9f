/*
 * xUnit tests for DataConverter. They cover turning web patient and study records into models,
 * converting epoch milliseconds to dates and back, reading rotation and flips from matrices, and
 * reading instance config JSON that uses its own key names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using DataModule.Data;
using Newtonsoft.Json;
using WebDataModule;
using Xunit;

namespace DataModule.Tests
{
    public class DataConverterTests
    {
        /// <summary>
        /// The unique ID is derived from the chart ID. The birthday is given in milliseconds since
        /// the epoch and the gender as an integer code.
        /// </summary>
        private static WebPatientData WebPatient(string chartID, string first, string last, long birthday, int gender)
        {
            return new WebPatientData
            {
                UniqueID = "uid-" + chartID, ChartID = chartID, FirstName = first, LastName = last, Gender = gender,
                BirthdayData = new BirthdayData { MilliSecondsSinceEpoch = birthday }
            };
        }

        [Fact]
        public void ConvertPatient_BuildsModelsAndGivesNullForNoPatients()
        {
            // In the built models the patient name is the last name, a space, then the first name.
            List<PatientDataModel> patients = DataConverter.ConvertPatient(new List<WebPatientData>
            {
                WebPatient("c1", "Minji", "Kim", 86400000, 2),
                WebPatient("c2", "Joon", "Lee", 0, 1),
            });

            Assert.Equal(2, patients.Count);
            Assert.Equal("Kim Minji", patients[0].PatientName);
            // 86,400,000 ms is one day after the epoch, which is 1970-01-02 00:00 UTC. Expecting
            // 09:00 means the conversion returns local time, so this assertion only holds where
            // local time is UTC+9.
            Assert.Equal(new DateTime(1970, 1, 2, 9, 0, 0), patients[0].BirthdayData);
            // Gender code 2 maps to Female and 1 maps to Male. Code 3, in the single-record
            // overload below, maps to Other.
            Assert.Equal(GenderType.Female, patients[0].Gender);
            Assert.Equal("Lee Joon", patients[1].PatientName);
            Assert.Equal(GenderType.Male, patients[1].Gender);

            PatientDataModel one = DataConverter.ConvertPatient(WebPatient("c3", "Ara", "Park", 0, 3));
            Assert.Equal("c3", one.ChartID);
            Assert.Equal("Park Ara", one.PatientName);
            Assert.Equal(GenderType.Other, one.Gender);

            // An empty input list yields null rather than an empty list.
            Assert.Null(DataConverter.ConvertPatient(new List<WebPatientData>()));
        }

        [Fact]
        public void ConvertStudy_TakesCreatedMillisecondsAndThePatient()
        {
            PatientDataModel patient = DataConverter.ConvertPatient(WebPatient("c1", "Minji", "Kim", 0, 2));
            // 3,600,000 ms is one hour after the epoch, which is 01:00 UTC. With the same UTC+9
            // offset this becomes 10:00 local time.
            WebStudyData web = new WebStudyData { UniqueID = "study", Created = 3600000, Description = "pano", Tags = "" };

            StudyDataModel study = DataConverter.ConvertStudy(new List<WebStudyData> { web }, patient)[0];

            Assert.Equal(new DateTime(1970, 1, 1, 10, 0, 0), study.CreatedDate);
            // The study keeps the very patient instance it was given, not a copy.
            Assert.Same(patient, study.Parent);
            Assert.Equal("pano", study.Description);
        }

        [Fact]
        public void DateToLong_UndoesLongToDate()
        {
            // The trailing 123 ms checks that the round trip keeps millisecond precision.
            long time = 1700000000123;
            Assert.Equal(time, DataConverter.DateToLong(DataConverter.LongToDate(time)));
        }

        [Fact]
        public void UnixTimeStampToDateTime_StartsAtTheEpochInUtc()
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The expected value is built the same way, as the epoch in UTC moved to local time,
            // so this holds in any time zone. 90,000 ms is 00:01:30 UTC.
            Assert.Equal(epoch.AddMilliseconds(90000).ToLocalTime(), DataConverter.UnixTimeStampToDateTime(90000));
        }

        [Fact]
        public void GetAngleFromMatrix_GivesRotationsAndFlips()
        {
            // Angles are compared to six decimal places, because the rotation comes from
            // trigonometry and is not exact.
            Assert.Equal(90, DataConverter.GetAngleFromMatrix(new InitialTransfromData { M11 = 0, M21 = 1 }), 6);

            foreach (double turn in new[] { 90.0, 180.0, 270.0 })
            {
                Matrix matrix = Matrix.Identity;
                // Each quarter turn built with Matrix.Rotate reads back as the same number of
                // degrees. The out overload returns true and reports no flip.
                matrix.Rotate(turn);
                Assert.Equal(turn, DataConverter.GetAngleFromMatrix(matrix), 6);
                Assert.True(DataConverter.GetAngleFromMatrix(matrix, out double angle, out bool h, out bool v));
                Assert.Equal(turn, angle, 6);
                Assert.False(h || v);
            }

            Matrix flipH = Matrix.Identity;
            flipH.Scale(-1, 1);
            // A horizontal mirror reads as angle 0 with only the horizontal flag set, not as a
            // rotation.
            Assert.Equal(0, DataConverter.GetAngleFromMatrix(flipH));
            DataConverter.GetAngleFromMatrix(flipH, out double angleH, out bool isH, out bool isV);
            Assert.Equal(0, angleH);
            Assert.True(isH);
            Assert.False(isV);

            Matrix flipV = Matrix.Identity;
            flipV.Scale(1, -1);
            // A vertical mirror likewise reads as angle 0, with only the vertical flag set.
            DataConverter.GetAngleFromMatrix(flipV, out double angleV, out isH, out isV);
            Assert.Equal(0, angleV);
            Assert.False(isH);
            Assert.True(isV);
        }

        [Fact]
        public void CreateConfigData_ReadsTheConfigFile()
        {
            WebInstanceConfigData config = new WebInstanceConfigData();
            config.manipulate.windowing.wc = 40;
            config.manipulate.brightnessContrast.contrast = 1.5;
            WebOverlayData overlay = new WebOverlayData(One2OverlayType.memo)
            {
                style = new OverlayDrawingStyle(true),
                scene_pos = new OverlayPositionData
                {
                    pointsList = new List<PositionData> { new PositionData(new Point(1, 2)), new PositionData(3, 4) }
                }
            };
            overlay.style.textDrawingData.text.fontSize = 20;
            config.overlaies.Add(overlay);
            string path = Path.GetTempFileName();
            File.WriteAllText(path, JsonConvert.SerializeObject(config));

            string json = File.ReadAllText(path);
            // The serialized JSON uses hyphenated or underscored key names, not the C# member
            // names.
            foreach (string key in new[] { "\"value-box\"", "\"font-size\"", "\"control-points\"", "\"brightness_contrast\"" })
            {
                Assert.Contains(key, json);
            }
            // ww was never set, so it is left out of the output instead of being written as null.
            Assert.DoesNotContain("\"ww\"", json);

            WebInstanceConfigData read = DataConverter.CreateConfigData(path);
            Assert.Equal(One2OverlayType.memo, read.overlaies[0]._overlayType);
            Assert.Equal(20, read.overlaies[0].style.textDrawingData.text.fontSize);
            // Points built from a Point and from two numbers both read back with their x and y,
            // here x = 3 and y = 2.
            Assert.Equal(3, read.overlaies[0].scene_pos.pointsList[1].x);
            Assert.Equal(2, read.overlaies[0].scene_pos.pointsList[0].y);
            Assert.Equal(40, read.manipulate.windowing.wc);
            Assert.Null(read.manipulate.windowing.ww);
            Assert.Equal(1.5, read.manipulate.brightnessContrast.contrast);

            // A null path gives an empty config by default. Passing false returns null instead.
            Assert.Empty(DataConverter.CreateConfigData(null).overlaies);
            Assert.Null(DataConverter.CreateConfigData(null, false));
        }
    }
}
