/*
 * Names server operations grouped by patient, study, series and instance, followed by a password
 * check, clinic information and a server version check.
 */
namespace WebDataModule
{
	/// <summary>
	/// Connect type for server
	/// </summary>
	public enum ConnectType
	{
		/// <summary>
		/// Only ConnectServer has an explicit value and the rest count up from it, so CreateStudy
		/// is 8 and CheckServerVersion is 32. Inserting a member renumbers every later one.
		/// </summary>
		ConnectServer = 0,
		CreatePatient,
		SearchPatient,
		SearchPatientAll,
		GetPatientUIDByStudyUID,
		SearchPatientByUID,
		SearchPatientByChartID,
		SearchPatientByName,

		CreateStudy,
		SearchStudy,
		SearchStudyByPatientID,
		GetStudyUIDBySeriesUID,
		SearchStudyByUID,
		DeleteStudy,

		CreateSeries,
		SearchSeries,
		SearchSeriesByUID,
		SearchSeriesUID,
		UpdateSeries,
		UpdateSeries2,
		DeleteSeries,

		SearchInstance,
		DownloadInstance,
		DownloadOriginInstance,
		DownloadInstanceConfig,
		UploadInstanceConfig,
		UploadInstanceImage,
		UploadInstanceImageMAX,
		UploadInstanceThumbnail,
		DeleteInstance,

		CheckPassword,

		GetClinicInfo,
		CheckServerVersion
	}
}
