/*
 * Holds a clinic's display details as plain strings: name, contact numbers, address, home page,
 * and logo type, text and image.
 */
namespace WebDataModule.OneServer
{
	public class WebClinicData
	{
		public string Name { get; set; }
		public string Homepage { get; set; }
		public string TelephoneNumber { get; set; }
		public string FaxNumber { get; set; }
		public string Address { get; set; }
		public string LogoType { get; set; }
		public string LogoText { get; set; }
		public string LogoImg { get; set; }
	}
}
