/*
 * Enumerates four request kinds, numbered 0 to 3 in declaration order.
 */
namespace WebDataModule
{
	public enum OneClickConnectType
	{
		ConnectServer = 0,
		SearchReceiptPatient,
		SearchPatientByChartID,
		SearchPatientByPatientName
	}
}
