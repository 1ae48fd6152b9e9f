/*
 * Describes an instance's display settings: image manipulation (invert, sharpen, windowing,
 * brightness and contrast) and a list of overlays. The constructors create every nested object and
 * an empty list, so a new config has no null sub-objects. Only the windowing values start as null.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace WebDataModule
{
	#region Manipulate
	public class Effect
	{
		public bool invert {get; set;}
		public int sharpen {get; set;}
	}

	public class Windowing
	{
		/// <summary>
		/// Null is the default for double?, so an unset wc or ww is left out of the JSON instead of
		/// being written as null.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
		public double? wc {get; set;}

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
		public double? ww {get; set;}
	}

	public class BrightnessContrastInfo
	{
		public double brightness {get; set;}
		public double contrast {get; set;}
	}

	public class Manipulate
	{
		public Effect effect {get; set;}
		public Windowing windowing {get; set;}
		[JsonProperty("brightness_contrast")]
		public BrightnessContrastInfo brightnessContrast {get; set;}

		public Manipulate()
		{
			effect = new Effect();
			windowing = new Windowing();
			brightnessContrast = new BrightnessContrastInfo();
		}
	}
	#endregion

	public class WebInstanceConfigData
	{
		public Manipulate manipulate { get; set;}
		public List<WebOverlayData> overlaies {get; set;}

		/// <summary>
		/// The overlay list starts empty rather than null, so callers can add to it at once.
		/// </summary>
		public WebInstanceConfigData()
		{
			manipulate = new Manipulate();
			overlaies = new List<WebOverlayData>();
		}
	}
}
