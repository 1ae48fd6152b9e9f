/*
 * Holds a patient record for JSON, with the birthday as a nested struct holding a millisecond
 * value and a lunar-calendar flag. The constructor sets every string to empty and the timestamp
 * and registration fields to zero, so a new record serializes with no null strings.
 */
using Newtonsoft.Json;

namespace WebDataModule
{
	public struct BirthdayData
	{
		public long MilliSecondsSinceEpoch { get; set; }
		public bool IsLunarCalendar { get; set; }
	}

	public class WebPatientData
	{
		public string UniqueID { get; set; }
		public string ChartID { get; set; }
		public string FirstName { get; set; }
		public string MiddleName { get; set; }
		public string LastName { get; set; }

		/// <summary>
		/// Serialized under the name Birthday. Being a struct, it is never null and defaults to 0
		/// with IsLunarCalendar false.
		/// </summary>
		[JsonProperty("Birthday")]
		public BirthdayData BirthdayData { get; set; }
		public int Gender { get; set; }
		public string Address { get; set; }
		public string AddressDetail { get; set; }
		public string Email { get; set; }
		public string MobilePhone { get; set; }
		public string Phone { get; set; }
		public string FacePictureUid { get; set; }
		public string UidLastCapturedSeries { get; set; }
		public long DateTimeUtcLastCapturedSeries { get; set; }
		public int ModalityLastCapturedSeries { get; set; }
		public int RegisteredBy { get; set; }
		public string PatientComment { get; set; }
		public long DateTimeUtcLastViewedSeries { get; set; }

		/// <summary>
		/// Gender, ModalityLastCapturedSeries and BirthdayData are not set here and keep their zero
		/// defaults.
		/// </summary>
		public WebPatientData()
		{
			UniqueID = string.Empty;
			ChartID = string.Empty;
			FirstName = string.Empty;
			MiddleName = string.Empty;
			LastName = string.Empty;
			Address = string.Empty;
			AddressDetail = string.Empty;
			Email = string.Empty;
			MobilePhone = string.Empty;
			Phone = string.Empty;
			FacePictureUid = string.Empty;
			UidLastCapturedSeries = string.Empty;
			DateTimeUtcLastCapturedSeries = 0;
			RegisteredBy = 0;
			PatientComment = string.Empty;
			DateTimeUtcLastViewedSeries = 0;
		}
	}
}
