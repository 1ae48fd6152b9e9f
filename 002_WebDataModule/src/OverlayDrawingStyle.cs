/*
 * Builds the default JSON drawing style for an overlay: a pen, an optional brush and an optional
 * value-box style. The value-box style has its own brush, pen and text settings. The constructors
 * fill in defaults so a new style serializes with a complete pen, and the bool constructor decides
 * whether a value box exists.
 */
using Newtonsoft.Json;

namespace WebDataModule
{
	#region drawing data
	public class DrawingBrushData
	{
		public string color {get; set;}

		public DrawingBrushData()
		{
		}

		public DrawingBrushData(string colorValue)
		{
			color = colorValue;
		}
	}

	public class DrawingPenData
	{
		public int cap {get; set;}
		public string color {get; set;}
		public int join {get; set;}
		public int style {get; set;}
		public int width {get; set;}

		/// <summary>
		/// With isTextExist true, style and width are both 0, otherwise both 1. Cap, color and join
		/// are the same in either case.
		/// </summary>
		public DrawingPenData(bool isTextExist = false)
		{
			cap = 32;
			color = "#FFFF0000";
			join = 128;

			if (isTextExist) {
				style = 0;
				width = 0;
			} else {
				style = 1;
				width = 1;
			}
		}
	}

	public class DrawingTextData
	{
		public string color {get; set;}
		[JsonProperty("font-size")]
		public int fontSize {get; set;}

		public DrawingTextData()
		{
			fontSize = 12;
		}
	}

	public class TextDrawingStyle
	{
		public DrawingBrushData brush {get; set;}
		public DrawingPenData pen {get; set;}
		public DrawingTextData text {get; set;}

		/// <summary>
		/// The value box gets a pen built with isTextExist true and a 12-point text setting whose
		/// color stays null.
		/// </summary>
		public TextDrawingStyle()
		{
			brush = new DrawingBrushData("#00ffffff");
			pen = new DrawingPenData(true);
			text = new DrawingTextData();
		}
	}
	#endregion

	public class OverlayDrawingStyle
	{
		public DrawingBrushData brush {get; set;}
		public DrawingPenData pen {get; set;}
		[JsonProperty("value-box")]
		public TextDrawingStyle textDrawingData {get; set;}

		public OverlayDrawingStyle()
		{
			// Only the pen is created here, so brush and textDrawingData stay null.
			pen = new DrawingPenData(false);
		}

		/// <summary>
		/// Runs the default constructor first so the pen is always set. The value-box style is
		/// added only when isTextExist is true.
		/// </summary>
		public OverlayDrawingStyle(bool isTextExist)
			: this()
		{
			if (isTextExist) {
				textDrawingData = new TextDrawingStyle();
			}
		}
	}
}
