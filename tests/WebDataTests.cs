/*
 * Tests for the series tag XML helpers in CommonUtility as they act on XML written by
 * WebSeriesTags. They also test the two-way mapping between overlay type names and values, file
 * extension parsing, and subtype naming on new series.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;
using Newtonsoft.Json;
using UtilityModule;
using WebDataModule;
using Xunit;

namespace DataModule.Tests
{
    public class WebDataTests
    {
        /// <summary>
        /// Flattens every tag element at any depth into a name-to-value map. ToDictionary throws on
        /// a repeated name, so these tag names must be unique across all groups.
        /// </summary>
        private static Dictionary<string, string> Tags(string xml)
        {
            return XElement.Parse(xml).Descendants("tag")
                .ToDictionary(t => (string)t.Attribute("name"), t => (string)t.Attribute("value"));
        }

        [Fact]
        public void SeriesTags_CarryTheTransformAndTheModification()
        {
            string written = new WebSeriesTags(300, 200, 5000, DataFmtType.jpeg, ".jpg").WriteXml();
            Assert.Equal(Matrix.Identity, CommonUtility.GetTransformFromTag(written));

            // A 90-degree turn, used to check that a matrix set in the tags reads back unchanged.
            Matrix turn = new Matrix(0, 1, -1, 0, 0, 0);
            Dictionary<string, string> before = Tags(written);
            string turned = CommonUtility.SetTransformFromTag(written, turn, 1234, 3);
            Assert.Equal(turn, CommonUtility.GetTransformFromTag(turned));
            Dictionary<string, string> after = Tags(turned);
            Assert.Equal("1", after["modified"]);
            Assert.Equal("1234", after["modified_date_utc"]);
            Assert.Equal("3", after["count"]);
            // Values written by WebSeriesTags outside modify_info and overlay_info are left as
            // they were.
            Assert.Equal("300", after["origin_pw"]);
            Assert.Equal(".jpg", after["origin_data_ext"]);

            after = Tags(CommonUtility.SetModifiedTag(written, 99));
            Assert.Equal("1", after["modified"]);
            Assert.Equal("99", after["modified_date_utc"]);
            // The indexers need both keys in the first dictionary, so WriteXml already writes
            // modified and modified_date_utc. Once those two are restored, every other tag must
            // match, which shows SetModifiedTag changes nothing else.
            after["modified"] = before["modified"];
            after["modified_date_utc"] = before["modified_date_utc"];
            Assert.Equal(before, after);

            // Whatever Tags a new series carries, the result has a root named root, the turn and
            // the overlay count.
            string fresh = CommonUtility.SetTransformFromTag(
                new WebSeriesData("s", "d", ModalityType.Pano, SubType.Pano_Normal, 0).Tags, turn, 5, 1);
            Assert.Equal("root", (string)XElement.Parse(fresh).Attribute("name"));
            Assert.Equal(turn, CommonUtility.GetTransformFromTag(fresh));
            Assert.Equal("1", Tags(fresh)["count"]);
            // An empty string starts a new tree with no exception.
            Assert.Equal("7", Tags(CommonUtility.SetModifiedTag("", 7))["modified_date_utc"]);
            Assert.Equal(Matrix.Identity, CommonUtility.GetTransformFromTag(""));

            // Default tags write an empty origin_data_ext rather than leaving it out.
            Assert.Equal("", Tags(new WebSeriesTags().WriteXml())["origin_data_ext"]);
        }

        [Fact]
        public void ConvertOverlay_MapsTypesBothWays()
        {
            // Underscores in the enum names become hyphens in the strings, and the mapping works
            // in both directions. The constructor fills in the string type.
            Assert.Equal("multi-length", WebOverlayData.ConvertOverlay(One2OverlayType.multi_length));
            Assert.Equal("arrow", WebOverlayData.ConvertOverlay(One2OverlayType.arrow));
            Assert.Equal(One2OverlayType.multi_length, WebOverlayData.ConvertOverlay("multi-length"));
            Assert.Equal(One2OverlayType.nerve, WebOverlayData.ConvertOverlay("nerve"));
            Assert.Equal("multi-length", new WebOverlayData(One2OverlayType.multi_length).type);

            // Deserializing only the type string is enough to set the enum field.
            WebOverlayData read = JsonConvert.DeserializeObject<WebOverlayData>("{\"type\":\"ellipse\"}");
            Assert.Equal(One2OverlayType.ellipse, read._overlayType);
        }

        [Fact]
        public void ConvertOverlay_GivesUnknownForAnUnknownType()
        {
            // An unrecognized name maps to unknown without throwing.
            Assert.Equal(One2OverlayType.unknown, WebOverlayData.ConvertOverlay("fixture_x"));
        }

        [Fact]
        public void GetExtensionAndNewSeries_NameFormatsAndSubtypes()
        {
            // Extensions are matched regardless of case, .tif also means tiff, and formats that
            // are not listed give unknown.
            Assert.Equal(DataFmtType.jpeg, WebUtility.GetExtension(".JPG"));
            Assert.Equal(DataFmtType.tiff, WebUtility.GetExtension(".tif"));
            Assert.Equal(DataFmtType.unknown, WebUtility.GetExtension(".dcm"));

            // For Pano the subtype string is the enum name, while the DSC photo subtype maps to a
            // code string.
            Assert.Equal("Pano_TMJ", new WebSeriesData("s", "d", ModalityType.Pano, SubType.Pano_TMJ, 0).ModalitySubType);
            WebSeriesData photo = new WebSeriesData("s", "d", ModalityType.DSC, SubType.Photo_Face_Other, 0);
            Assert.Equal("OV_IST_06_05", photo.ModalitySubType);
            // A new series starts with an InsertedSeq of -1.
            Assert.Equal(-1, photo.InsertedSeq);
        }
    }
}
