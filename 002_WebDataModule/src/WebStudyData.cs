/*
 * Holds a study's unique id, creation value, description and tags. Nothing is initialized, so the
 * strings start null.
 */
namespace WebDataModule
{
	public class WebStudyData
	{
		public string UniqueID { get; set; }
		public long Created { get; set; }
		public string Description { get; set; }
		public string Tags { get; set; }

		public WebStudyData()
		{
		}
	}
}
