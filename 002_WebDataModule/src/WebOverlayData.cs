/*
 * Represents one overlay in JSON and keeps its type both as the raw string and as a
 * One2OverlayType. Setting type re-derives the enum through ConvertOverlay, so JSON input fills
 * both. Only the string is serialized, because the enum property is ignored.
 */
using Newtonsoft.Json;

using UtilityModule;

namespace WebDataModule
{
	public class WebOverlayData
	{
		[JsonIgnore]
		private string _originType;

		[JsonProperty("plain-text")]
		public object plainText {get; set;}
		public OverlayPositionData scene_pos {get; set;}
		public object implant_information {get; set;}
		public object crown_information {get; set;}
		public OverlayDrawingStyle style {get; set;}
		public object transformation {get; set;}
		public string type {
			get {
				return _originType;
			}
			set {
				_originType = value;
				_overlayType = ConvertOverlay(_originType);
			}
		}

		public object Crown {get; set;}
		public object IL_manufacturer {get; set;}
		public object IL_model {get; set;}
		public object IL_system {get; set;}
		public object pos_occlusal {get; set;}
		public object vec_to_apical {get; set;}

		[JsonIgnore]
		public One2OverlayType _overlayType {get; set;}

		public WebOverlayData() {}

		/// <summary>
		/// Assigning type afterwards recomputes _overlayType from the string. A plain member name
		/// such as arrow parses back to the same value.
		/// </summary>
		public WebOverlayData(One2OverlayType overlayType)
		{
			_overlayType = overlayType;
			type = ConvertOverlay(overlayType);
		}

		/// <summary>
		/// TryParse here is case-sensitive, so "angle" parses but "Arrow" does not. Failed input is
		/// lowercased and matched only against "multi-length"; anything else becomes unknown. type
		/// must not be null.
		/// </summary>
		public static One2OverlayType ConvertOverlay(string type)
		{
			var overlayType = One2OverlayType.unknown;

			var isParsed = System.Enum.TryParse<One2OverlayType>(type, out overlayType);
			if (!isParsed) {
				overlayType = type.ToLowerInvariant() == "multi-length" ? One2OverlayType.multi_length : One2OverlayType.unknown;
			}

			return overlayType;
		}

		/// <summary>
		/// multi_length, the member with a Description attribute, goes through
		/// ExtensionUtility.GetDescriptionFromEnumValue. Every other value uses its enum name, so
		/// length becomes "length".
		/// </summary>
		public static string ConvertOverlay(One2OverlayType type)
		{
			var strType = string.Empty;

			if (type == One2OverlayType.multi_length) {
				strType = ExtensionUtility.GetDescriptionFromEnumValue(type);
			} else {
				strType = type.ToString();
			}

			return strType;
		}
	}
}
