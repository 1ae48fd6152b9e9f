/*
 * Holds one receipt record: nullable accept and reservation times, a sequence number, chair and
 * staff names, patient identity, and status text with its number.
 */
using System;

namespace WebDataModule
{
	public class OneClickReceiptPatientData
	{
		public DateTime? AcceptTime { get; set; }
		public Int32 Acpt_seq { get; set; }
		public string ChairName { get; set; }
		public string DoctorName { get; set; }
		public string HygienistName { get; set; }
		public string PatientID { get; set; }
		public string PatientName { get; set; }
		public DateTime? RsrvTime { get; set; }
		public string Status { get; set; }
		public int StatusNo { get; set; }
		public int? ResiNo { get; set; }
	}
}
