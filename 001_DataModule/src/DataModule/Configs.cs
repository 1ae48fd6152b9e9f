/*
 * Enumerations shared by the data module name the program variant and its mode, process exit and
 * error codes, config sections, viewer layouts, capture scope, pixel sign, image file kinds, crop,
 * rotation, delete options, gender, receipt status, shapes, sharpen levels, right-button actions
 * and line thickness. Most start with a None or zero member, so a field left at its default reads
 * as unset. SDFiImageType and SharpenType start at 1 and have no member for zero.
 */
namespace DataModule
{
    #region Program
    public enum ProgramType
    {
        None = 0,
        SimpleViewer,
        SimpleAcquisition,
        ImageEditor,
    }

    public enum ProgramMode
    {
        None = 0,
        OneClick,
        One2_1,
        One2_2,
    }

    /// <summary>
    /// Every member has an explicit number, so the value handed back to the calling process stays
    /// the same if members are reordered. None is -1, outside the 0 to 10 run, and
    /// UnExpectedException sits apart at 99.
    /// </summary>
    public enum ExitCodeType
    {
        None = -1,
        Succeed = 0,
        InvalidArgs = 1,
        FailedServerConnect = 2,
        AlreadyRunning = 3,
        ImageSaveFailed = 4,
        //에러코드는 한번 발급되어 운용되면 추가가 불가능.
        FailedToDownloadImage = 5,
        FailedToLoadDICOM = 6,
        NewFileSave = 7,
        OverwriteSave = 8,
        Canceled = 9,
        FailedPMSServerConnect = 10,

        UnExpectedException = 99, //범위값은 중복되지 않게 해야함
    }
    /// <summary>
    /// Members after None are numbered implicitly, so InvalidArgs is 1 and FailedToLoadDICOM is 6.
    /// AlreadyRunning is 4 here but 3 in ExitCodeType, so the two enums cannot be converted by
    /// casting the number.
    /// </summary>
    public enum ErrorType
    {
        None = 0,
        //에러타입은 수시로 변경 가능.
        //에러코드는 한번 발급되어 운용되면 추가가 불가능.

        InvalidArgs,    //파라미터가 잘못
        FailedServerConnect,    //서버연걸 실패
        InvalidSeriesUID,        //시리즈 번호 에러
        AlreadyRunning,     //여러개 실행했을 때
        FailedToDownloadImage,
        FailedToLoadDICOM,

        UnExpectedException = 99,
    }

    public enum ImageEditSaveType
    {
        None = 0,
        Overwrite,
        New,
        NoSave,
    }
    #endregion

    #region Config
    public enum ConfigType
    {
        None = 0,
        Common,
        Overlay,
    }
    #endregion

    #region ImageLayoutType
    public enum ImageLayoutType
    {
        L1x1 = 0,
        L1x2,
        L1x3,
        L2x1,
        L2x2,
        L2x3,
        L3x1,
        L3x3,
        L3x4,
        L4x4,
        L4x5,
        L6x6,
    }
    #endregion

    #region CaptureType
    public enum CaptureType
    {
        AllView = 0,
        View
    }
    #endregion

    #region PixelRepresentationType
    /// <summary>
    /// DicomImageModel turns this value into its IsSigned flag with Convert.ToBoolean, so Signed
    /// (1) reads as true and UnSigned (0) as false.
    /// </summary>
    public enum PixelRepresentationType
    {
        UnSigned = 0,
        Signed = 1,
    }
    #endregion

    #region SDFiImageType
    public enum SDFiImageType
    {
        JPG = 1,
        JPEG = 2,
        JPE = 3,
        BMP = 4,
        PNG = 5,
        TIFF = 6,
        TIF = 7,
    }
    #endregion

    #region CropRatioType
    public enum CropRatioType
    {
        Free = 0,
        OneToOne,
        TwoToThree,
        ThreeToTwo,
        ThreeToFour,
        NineToSixteen,
        SixteenToNine,
    }
    public enum CropRangeType
    {
        None = 0,
        CropRange,  //CropRatioType과 연관성이 강함.
        CropCorner, //Crop할 부위의 4종류 범위 지정
        CropLimit   //Limited Image(4개의 범위를 지정해도 범위를 벗어났을 경우 행위를 제지한다.)
    }
    #endregion

    #region RotationType
    /// <summary>
    /// This is a separate type from UtilityModule.RotationType, which is what InstanceDataModel
    /// compares against when it reads JPEG orientation.
    /// </summary>
    public enum RotationType
    {
        Reset = 0,
        ToRight,
        ToLeft,
        FlipH,
        FlipV,
    }
    #endregion

    #region DeleteOption
    /// <summary>
    /// Password is 0, so an uninitialized DeleteOption means password deletion rather than None,
    /// which is 2.
    /// </summary>
    public enum DeleteOption
    {
        Password = 0,
        NoPassword,
        None,
    }
    #endregion

    #region Gender
    public enum GenderType
    {
        None = 0,
        Male,
        Female,
        Other,
    }
    #endregion

    #region ReceiptStatus
    public enum ReceiptStatus
    {
        None = 0,
        Reservation,
        Receipt,
        OnTreatment,
        Treatment,
        Payment,
        Ready,
    }
    #endregion

    #region Shape
    public enum ShapeType
    {
        Ellipse = 0,
        Rectangle,
    }
    #endregion ~Shape

    #region SharpenType
    public enum SharpenType
    {   
        One = 1,
        Two = 2,
        Three = 3,
    }
    #endregion ~SharpenType

    #region RightBtnType
    public enum RightBtnType
    {
        None = 0,
        Windowing,
        Panning,
    }
    #endregion ~RightBtnType

    #region Line Thickness
    public enum LineThicknessType
    {
        None = 0,
        Thin,
        Normal,
        Thick
    }
    #endregion ~Line Thickness
}
