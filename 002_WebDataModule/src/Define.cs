/*
 * Declares the enums the data classes share: modality bit flags, stored data formats, numbered
 * imaging sub-types, password check results and overlay kinds. WebSeriesData and WebSeriesTags
 * store ModalityType and DataFmtType. WebSeriesData turns SubType into a string. WebOverlayData
 * reads One2OverlayType's Description attribute when it writes an overlay type name.
 */
using System.ComponentModel;

namespace WebDataModule
{
	public enum ModalityType
	{
		Unknown	= 0,
		CT		= 1 << 0,
		Pano	= 1 << 1,
		Ceph	= 1 << 2,
		IO_Xray	= 1 << 3,
		IO_Camera = 1 << 4,
		DSC		= 1 << 5,
		/// <summary>
		/// ExternalCamera uses the same bit as DSC, 32, so the two names are one value. ALL is 127
		/// and covers both.
		/// </summary>
		ExternalCamera	= 1 << 5,
		Etc		= 1 << 6,
		/// <summary>
		/// Values can be combined with bitwise or. For example, CT | Pano is 3, and testing (value
		/// &amp; Ceph) != 0 checks a single bit.
		/// </summary>
		ALL		= CT | Pano | Ceph | IO_Xray | IO_Camera | DSC | Etc
	}

	public enum DataFmtType
	{
		/// <summary>
		/// No member uses 2. WebSeriesTags writes these numbers as plain ints, so changing a value
		/// changes the stored output.
		/// </summary>
		unknown = -1,
		dicom = 0,
		bmp = 1,
		jpeg = 3,
		tiff = 4,
		png = 5,
	}

	public enum SubType
	{
		Unknown				= 0,
		CT					= 1 << 8,

		/// <summary>
		/// Each group number sits above the low 8 bits and each variant is counted in the low byte.
		/// Pano_TMJ is (2 &lt;&lt; 8) + 2 = 514, so value &gt;&gt; 8 gives the group, 2. A group
		/// can hold at most 256 variants before it runs into the next group.
		/// </summary>
		Pano_Normal			= 2 << 8,
		Pano_Sinus			= (Pano_Normal + 1),
		Pano_TMJ			= (Pano_Normal + 2),
		Pano_TMJ_Open		= (Pano_Normal + 3),
		Pano_TMJ_Close		= (Pano_Normal + 4),
		Pano_Left			= (Pano_Normal + 5),
		Pano_Front			= (Pano_Normal + 6),
		Pano_Right			= (Pano_Normal + 7),

		Ceph_Leteral		= 3 << 8,
		Ceph_PA				= (Ceph_Leteral + 1),
		Ceph_AP				= (Ceph_Leteral + 2),
		Ceph_Carpus_L		= (Ceph_Leteral + 3),
		Ceph_Carpus_R		= (Ceph_Leteral + 4),
		Ceph_SMV			= (Ceph_Leteral + 5),
		Ceph_Waters			= (Ceph_Leteral + 6),

		IO_Xray				= 4 << 8,

		IO_Camera			= 5 << 8,

		Photo_Oral_Right	= 6 << 8,
		Photo_Oral_Front	= (Photo_Oral_Right + 1),
		Photo_Oral_Left		= (Photo_Oral_Right + 2),
		Photo_Oral_Upper	= (Photo_Oral_Right + 3),
		Photo_Oral_Lower	= (Photo_Oral_Right + 4),
		Photo_Oral_Other	= (Photo_Oral_Right + 5),

		Photo_Model_Right	= 7 << 8,
		Photo_Model_Front	= (Photo_Model_Right + 1),
		Photo_Model_Left	= (Photo_Model_Right + 2),
		Photo_Model_Upper	= (Photo_Model_Right + 3),
		Photo_Model_Lower	= (Photo_Model_Right + 4),
		Photo_Model_Other	= (Photo_Model_Right + 5),

		Photo_Face_Lateral	= 8 << 8,
		Photo_Face_Front	= (Photo_Face_Lateral + 1),
		Photo_Face_A45_L	= (Photo_Face_Lateral + 2),
		Photo_Face_A45_R	= (Photo_Face_Lateral + 3),
		Photo_Face_Smile	= (Photo_Face_Lateral + 4),
		Photo_Face_Other	= (Photo_Face_Lateral + 5),

		Etc					= 9 << 8,

		Etc_Capture			= (Etc + 1),
		Etc_Medit			= (Etc + 2),
		Etc_Qray			= (Etc + 3),

	}

	public enum ThumbnailSizeType
	{
		s,
		n,
		l,
	}

	public enum PasswordResultType
	{
		/// <summary>
		/// Every value is explicit, so reordering members does not change the codes. Casting an
		/// unlisted number gives an unnamed value.
		/// </summary>
		Good = 1,
		WrongPW = 10010,
		SQLQueryEx = 10002, // SqlQueryException 에러
		Timeout = 10001,
		UnknownEx = 10000, // 그외 예외 에러
	}

	public enum One2OverlayType
	{
		unknown = -1,
		angle,
		arrow,
		ellipse,
		length,
		memo,
		/// <summary>
		/// WebOverlayData writes this Description text, multi-length, instead of the member name,
		/// and maps it back when reading.
		/// </summary>
		[Description("multi-length")]
		multi_length,
		rectangle,
		freedraw,
		nerve,
		fixture,
		fixture_picture,
		crown_picture,
	}
}
