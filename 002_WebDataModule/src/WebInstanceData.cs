/*
 * Pairs an instance's unique id with a thumbnail Image. The two-argument constructor stores both
 * as given.
 */
using System.Drawing;

namespace WebDataModule
{
	public class WebInstanceData
	{
		public string UniqueID { get; set; }
		public Image InstanceThumbnailImg { get; set; }

		public WebInstanceData()
		{
		}

		public WebInstanceData(string uid, Image thumbnail)
		{
			UniqueID = uid;
			InstanceThumbnailImg = thumbnail;
		}
	}
}
