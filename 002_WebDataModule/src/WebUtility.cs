/*
 * Maps a file extension to a DataFmtType, returning unknown for anything it does not list.
 */
using System;

namespace WebDataModule
{
	public class WebUtility
	{
		public static DataFmtType GetExtension(string extension)
		{
			var type = DataFmtType.unknown;
			// Lowercases the input and expects the leading dot, so ".JPG" gives jpeg but "jpg"
			// gives unknown. A null extension throws here.
			switch (extension.ToLower()) {
			case ".bmp":
				type = DataFmtType.bmp;
				break;
			case ".jpg":
			case ".jpeg":
				type = DataFmtType.jpeg;
				break;
			case ".png":
				type = DataFmtType.png;
				break;
			case ".tif":
			case ".tiff":
				type = DataFmtType.tiff;
				break;
			default:
				break;
			}

			return type;
		}
	}
}
