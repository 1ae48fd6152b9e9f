/*
 * Holds per-series metadata and serializes it as nested XML. The metadata covers original size,
 * capture equipment, modification state and transform, overlay count and source format. WriteXml
 * builds one root element with a child group per area, and SetAttribute adds each field as a tag
 * element with a lowercase name and a value.
 */
using System;
using System.Xml.Linq;

namespace WebDataModule
{
	public class WebSeriesTags
	{
		public uint origin_pw { get; set; }
		public uint origin_ph { get; set; }
		public long origin_bytes { get; set; }

		public string manufacturer { get; set; }
		public string model { get; set; }
		public string exposure_speed { get; set; }
		public double exposure_time { get; set; }

		public bool modified { get; set; }
		public InitialTransfromData transformation { get; set; }
		public long modified_date_utc { get; set; }

		public uint count { get; set; }

		public DataFmtType origin_data_fmt { get; set; }
		public string origin_data_ext { get; set; }

		/// <summary>
		/// Sets the strings to empty and modified to false. Sizes stay 0, transformation stays all
		/// zeros, and origin_data_fmt stays 0, which is DataFmtType.dicom, until another
		/// constructor sets them.
		/// </summary>
		public WebSeriesTags()
		{
			manufacturer = string.Empty;
			model = string.Empty;
			exposure_speed = string.Empty;
			exposure_time = 0d;

			modified = false;
			modified_date_utc = -62135596800000;

			count = 0;
			origin_data_ext = string.Empty;
		}

		/// <summary>
		/// Chains to the parameterless constructor first, then sets an identity transform and the
		/// given format; modified stays false.
		/// </summary>
		public WebSeriesTags(uint width, uint height, long bytes, DataFmtType fmt,
			string fmtStr)
			: this()
		{
			origin_pw = width;
			origin_ph = height;
			origin_bytes = bytes;

			transformation = new InitialTransfromData {
				M11 = 1d, M12 = 0d, M21 = 0d, M22 = 1d, Dx = 0d, Dy = 0d
			};

			origin_data_fmt = fmt;
			origin_data_ext = fmtStr;
		}

		/// <summary>
		/// Casts the signed sizes to uint, so under default unchecked arithmetic a width of -1
		/// becomes 4294967295. This overload marks the tags as modified and sets the format to
		/// unknown.
		/// </summary>
		public WebSeriesTags(int width, int height, long bytes)
			: this()
		{
			origin_pw = (uint)width;
			origin_ph = (uint)height;
			origin_bytes = bytes;

			transformation = new InitialTransfromData {
				M11 = 1d, M12 = 0d, M21 = 0d, M22 = 1d, Dx = 0d, Dy = 0d
			};

			origin_data_fmt = DataFmtType.unknown;
			origin_data_ext = string.Empty;
			modified = true;
		}

		#region Write / Read
		public string WriteXml()
		{
			var tags = "tags";
			var name = "name";

			try {
				var root = new XElement(tags);
				root.Add(new XAttribute(name, "root"));
				root.Add(new XAttribute("version", "1.0.0.0"));

				var sizeInfo = new XElement(tags, new XAttribute(name, "size_info"));
				SetAttribute(ref sizeInfo, "origin_pw", origin_pw);
				SetAttribute(ref sizeInfo, "origin_ph", origin_ph);
				SetAttribute(ref sizeInfo, "origin_bytes", origin_bytes);
				root.Add(sizeInfo);

				// equipment information
				var equipInfo = new XElement(tags, new XAttribute(name, "equipment_info"));
				SetAttribute(ref equipInfo, "manufacturer", manufacturer);
				SetAttribute(ref equipInfo, "model", model);
				SetAttribute(ref equipInfo, "exposure_speed", exposure_speed);
				SetAttribute(ref equipInfo, "exposure_time", exposure_time);
				root.Add(equipInfo);

				// modification information
				var modifyInfo = new XElement(tags, new XAttribute(name, "modify_info"));
				// modified is written as 1 or 0 rather than true or false.
				SetAttribute(ref modifyInfo, "modified", Convert.ToInt32(modified));
				// The transform group is nested inside modify_info, not added to root, and it sits
				// before modified_date_utc.
				var transInfo = new XElement(tags, new XAttribute(name, "transformation"));
				SetAttribute(ref transInfo, "M11", transformation.M11);
				SetAttribute(ref transInfo, "M12", transformation.M12);
				SetAttribute(ref transInfo, "M21", transformation.M21);
				SetAttribute(ref transInfo, "M22", transformation.M22);
				SetAttribute(ref transInfo, "Dx", transformation.Dx);
				SetAttribute(ref transInfo, "Dy", transformation.Dy);
				modifyInfo.Add(transInfo);
				SetAttribute(ref modifyInfo, "modified_date_utc", modified_date_utc);
				root.Add(modifyInfo);

				// overlay information
				var overlayInfo = new XElement(tags, new XAttribute(name, "overlay_info"));
				SetAttribute(ref overlayInfo, "count", count);
				root.Add(overlayInfo);

				var etcInfo = new XElement(tags, new XAttribute(name, "etc_info"));
				// The format is written as its number, so png becomes 5 and unknown becomes -1.
				SetAttribute(ref etcInfo, "origin_data_fmt", (int)origin_data_fmt);
				SetAttribute(ref etcInfo, "origin_data_ext", origin_data_ext);
				root.Add(etcInfo);

				root.CreateReader().MoveToContent();

				// returns string
				return root.ToString();
			} catch (Exception ex) {
				throw ex;
			}
		}

		/// <summary>
		/// Names are lowercased, so "M11" is stored as "m11" and "Dx" as "dx". XAttribute formats
		/// numbers independently of culture, so 0.5 is written as "0.5".
		/// </summary>
		private void SetAttribute(ref XElement element, string name, object value)
		{
			var tag = new XElement("tag");

			tag.Add(new XAttribute("name", name.ToLowerInvariant()));
			tag.Add(new XAttribute("value", value));
			element.Add(tag);
		}
		#endregion
	}
}
