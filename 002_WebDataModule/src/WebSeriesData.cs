/*
 * Describes one image series for JSON: modality, a sub-type string, exposure values, pixel spacing
 * and an initial transform of four matrix terms and two offsets. The five-argument constructor
 * fills a neutral default for every other field and converts the SubType enum to the stored
 * string. The parameterless constructor leaves all fields at their type defaults.
 */
using System;
using Newtonsoft.Json;

namespace WebDataModule
{
	public struct InitialTransfromData
	{
		public double M11 { get; set; }
		public double M12 { get; set; }
		public double M21 { get; set; }
		public double M22 { get; set; }
		public double Dx { get; set; }
		public double Dy { get; set; }
	}

	public class WebSeriesData
	{
		public string UniqueID { get; set; }
		public long Created { get; set; }
		public ModalityType Modality { get; set; }
		public string Description { get; set; }
		public long AnatomicInfo { get; set; }
		public InitialTransfromData InitialTransfrom { get; set; }
		/// <summary>
		/// kVp and mA are written under the names KilovoltagePeak and Milliampere.
		/// </summary>
		[JsonProperty("KilovoltagePeak")]
		public double kVp { get; set; }
		[JsonProperty("Milliampere")]
		public double mA { get; set; }
		public double Dose { get; set; }
		public bool IsCalibrated { get; set; }
		public double PixelSpacingH { get; set; }
		public double PixelSpacingV { get; set; }
		public bool AcqByDevice { get; set; }
		public string InstanceUIDs { get; set; }
		public string Tags { get; set; }
		public DataFmtType DataFmt { get; set; }
		public string Alias { get; set; }
		public long InsertedSeq { get; set; }
		public string ModalitySubType { get; set; }
		public long AnatomicInfo2 { get; set; }

		public WebSeriesData()
		{
		}

		public WebSeriesData(string uniqueID, string description, ModalityType modality, SubType type, long createdTime)
		{
			UniqueID = uniqueID;
			Description = description;
			Modality = modality;
			ModalitySubType = ConvertSubTypeToString(type);
			Created = createdTime;
			Tags = string.Empty;
			AnatomicInfo = 0;
			AnatomicInfo2 = 0;
			// M11 and M22 are 1 and the rest 0, an identity matrix, matching pixel spacing of 1.
			InitialTransfrom = new InitialTransfromData {
				M11 = 1d, M12 = 0d, M21 = 0d, M22 = 1d, Dx = 0d, Dy = 0d
			};
			kVp = 0d;
			mA = 0d;
			Dose = 0d;
			IsCalibrated = false;
			PixelSpacingH = 1d;
			PixelSpacingV = 1d;
			AcqByDevice = false;
			InstanceUIDs = string.Empty;
			DataFmt = DataFmtType.unknown;
			// A new GUID with its hyphens removed is 32 hex digits, so each series built here gets
			// a distinct alias.
			Alias = Guid.NewGuid().ToString().Replace("-", "");
			InsertedSeq = -1;
		}

		/// <summary>
		/// The three Other sub-types share one fixed code string. Every other value uses its enum
		/// name, so Pano_TMJ becomes "Pano_TMJ", and a number with no member becomes its digits,
		/// such as "1000".
		/// </summary>
		private string ConvertSubTypeToString(SubType type)
		{
			var strSubType = string.Empty;
			switch (type) {
			case SubType.Photo_Oral_Other:
			case SubType.Photo_Model_Other:
			case SubType.Photo_Face_Other:
				strSubType = "OV_IST_06_05";
				break;
			default:
				strSubType = type.ToString();
				break;
			}
			return strSubType;
		}
	}
}
