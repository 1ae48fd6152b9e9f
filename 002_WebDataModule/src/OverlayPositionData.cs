/*
 * Holds overlay geometry for JSON: start and end points, a value-box position and a list of
 * control points. It also has shape parts typed as object that keep whatever value is assigned.
 */
using System.Collections.Generic;
using System.Windows;

using Newtonsoft.Json;

namespace WebDataModule
{
	public class PositionData
	{
		public double x {get; set;}

		public double y {get; set;}

		public PositionData()
		{
		}

		public PositionData(double xPosition, double yPosition)
		{
			x = xPosition;
			y = yPosition;
		}

		/// <summary>
		/// Copies the WPF Point's X and Y into the two doubles.
		/// </summary>
		public PositionData(Point point)
		{
			x = point.X;
			y = point.Y;
		}
	}

	public class OverlayPositionData
	{
		public PositionData end {get; set;}
		public PositionData start {get; set;}
		/// <summary>
		/// The JSON names differ from the property names: value-box and control-points.
		/// </summary>
		[JsonProperty("value-box")]
		public PositionData textPosition {get; set;}
		[JsonProperty("control-points")]
		public List<PositionData> pointsList {get; set;}

		public object side1 {get; set;}
		public object side2 {get; set;}
		public object vertex {get; set;}
		public object bottom {get; set;}
		public object left {get; set;}
		public object right {get; set;}
		public object top {get; set;}
	}
}
