/*
 * Represents one image of a series for the viewer: its IDs, file paths, thumbnail, and the display
 * transform (angle and flip scales) bound to the view. Assigning ImageFilePath loads the file and
 * may swap in a resized copy, keeping the original path and the resize factor. Orientation is
 * built in two steps. SetInitRotation takes the parent series' initial transform once per object,
 * then SetRotation combines it with the transform parsed from the series Tags into Angle, ScaleX
 * and ScaleY. The image-carrying constructor, UpdateNewData and ThumbnailChanged all run this
 * rotation path, so Parent must already be set.
 */
using LogModule;
using System;
using System.Drawing;
using System.Windows.Media;
using UtilityModule;
using WebDataModule;

namespace DataModule.Data
{
    public class InstanceDataModel : BaseViewModel
    {
        #region Fields
        private string _uniqueID;
        private DateTime _createdDate;

        private SeriesDataModel _parent;

        private uint _index;

        private string _layoutNumber;

        private bool _isDownloaded;
        private string _imageFilePath;
        private string _originImageFilePath;
        private string _configPath;
        private Image _instanceThumbnailImg;
        private ImageSource _thumbnailImageSource;

        private long _lastModifiedTime;

        private double _scaleX;
        private double _scaleY;

        private double _angle;

        /// <summary>
        /// Image resize 한 비율을 보관
        /// </summary>
        private double _resizeImageScale;
        /// <summary>
        /// Image의 초기 Orientation을 보관
        /// </summary>
        private Matrix _initialMatrix;

        /// <summary>
        /// 최초로 설정되는지 유무를 나타낸 변수
        /// 최초만 사용되어야 한다.
        /// 이는 최초 설정 이후 회전 설정은 Rotation 구현 이전 방식과 동일하다.
        /// Initial Rotation포함은 Image의 Orientation 에서 알 수 있다.
        /// </summary>
        private bool _setInitMatrix;
        /// <summary>
        /// _initialMatrix를 참조하여 수평 반전을 설정한다.(최초 설정 시만 사용 해야함)
        /// default = false
        /// </summary>
        private bool _initHFlip;
        /// <summary>
        /// _initialMatrix를 참조하여 수직 반전을 설정한다.(최초 설정 시만 사용 해야함)
        /// default = false
        /// </summary>
        private bool _initVFlip;

        /// <summary>
        /// SetRotation resets ScaleX and ScaleY to 1 before applying a flip, but these fields
        /// toggle on every call that reports a flip, so their value depends on how many such calls
        /// were made.
        /// </summary>
        public bool _isHorizontalFilp;
        public bool _isVerticalFilp;
        #endregion

        #region Properties

        public string UniqueID
        {
            get { return _uniqueID; }
            set 
            { 
                _uniqueID = value;
                OnPropertyChanged("UniqueID");
            }
        }

        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set 
            { 
                _createdDate = value;
                OnPropertyChanged("CreatedDate");
            }
        }

        public SeriesDataModel Parent
        {
            get { return _parent; }
            set 
            {
                _parent = value;
                OnPropertyChanged("Parent");
            }
        }

        public uint Index
        {
            get { return _index; }
            set 
            { 
                _index = value;
                OnPropertyChanged("Index");
            }
        }

        public string LayoutNumber
        {
            get { return _layoutNumber; }
            set 
            {
                _layoutNumber = value;
                OnPropertyChanged("LayoutNumber");
            }
        }

        public bool IsDownloaded
        {
            get { return _isDownloaded; }
            set 
            { 
                _isDownloaded = value;
            }
        }

        public string ImageFilePath
        {
            get { return _imageFilePath; }
            set 
            {
                // The setter never stores value itself: CheckImageSize decides whether
                // _imageFilePath becomes this path or a resized copy, and it raises no
                // PropertyChanged.
                CheckImageSize(value);
            }
        }

        public string OriginImageFilePath { get { return _originImageFilePath; } }

        public string ConfigPath
        {
            get { return _configPath; }
            set { _configPath = value; }
        }

        /// <summary>
        /// Without a parent this returns unknown.
        /// </summary>
        public DataFmtType ImageFormat
        {
            get 
            {
                if(Parent != null) 
                    return Parent.ImageFormat;
                return DataFmtType.unknown;
            }
        }

        public Image InstanceThumbnailImg
        {
            get { return _instanceThumbnailImg; }
            set
            {
                _instanceThumbnailImg = value;
                OnPropertyChanged("InstanceThumbnailImg");
            }
        }

        public ImageSource ThumbnailImageSource
        {
            get { return _thumbnailImageSource; }
            set 
            {
                _thumbnailImageSource = value;
                OnPropertyChanged("ThumbnailImageSource");
            }
        }

        public long LastModifiedTime
        {
            get { return _lastModifiedTime; }
            set 
            {
                _lastModifiedTime = value;
            }
        }

        public double ScaleX
        {
            get { return _scaleX; }
            set 
            {
                _scaleX = value;
                OnPropertyChanged("ScaleX");
            }
        }

        public double ScaleY
        {
            get { return _scaleY; }
            set 
            {
                _scaleY = value;
                OnPropertyChanged("ScaleY");
            }
        }

        public double Angle
        {
            get { return _angle; }
            set { _angle = value; OnPropertyChanged("Angle"); }
        }
        /// <summary>
        /// original bitmap을 resize했다면 그 resize한 비율을 반환
        /// </summary>
        public double ResizeImageScale
        {
            get { return _resizeImageScale; }
        }
        #endregion

        #region constructors
        public InstanceDataModel()
        {
            _scaleX = _scaleY = 1.0;

            _setInitMatrix = false;
        }

        /// <summary>
        /// This constructor needs a non-null parent, whose CreatedDate it copies; unlike the
        /// overload that takes an image, it does not compute rotation.
        /// </summary>
        public InstanceDataModel(string uid, SeriesDataModel parent) : this()
        {
            UniqueID = uid;
            Parent = parent;
            CreatedDate = parent.CreatedDate;
        }

        public InstanceDataModel(string uid, Image img, SeriesDataModel parent) : this()
        {
            UniqueID = uid;
            InstanceThumbnailImg = img;
            Parent = parent;
            CreatedDate = parent.CreatedDate;
            // Rotation runs last because it reads the Tags and InitialTransfrom of the Parent set
            // just above.
            SetRotationInfo();
        }
        #endregion

        #region methods
        public void ThumbnailChanged(string thumbnailPath = null)
        {
            if(!string.IsNullOrEmpty(thumbnailPath))
            {
                using (Image img = Image.FromFile(thumbnailPath))
                {
                    ThumbnailImageSource = ImageUtility.ConvertImage(img);
                }

            }

            // Parent must be non-null here because its Tags are read without a check. Only the tag
            // transform is reapplied; the initial matrix is not rebuilt.
            SetRotation(Parent.Tags);
        }

        public void UpdateNewData(string uid, Image img, ImageSource imgSource, long lastModifiedTime, SeriesDataModel parent)
        {
            UniqueID = uid;
            InstanceThumbnailImg = img;
            ThumbnailImageSource = imgSource;
            LastModifiedTime = lastModifiedTime;
            Parent = parent;
            CreatedDate = parent.CreatedDate;
            // _setInitMatrix stays set after the first call, so reusing an instance keeps the
            // initial matrix from the earlier series and only reapplies the new Tags.
            SetRotationInfo();
        }

        /// <summary>
        /// Records the original path, and a resized copy when GetNewFileSize asks for one, once the
        /// file has been read. The scale of that resize is kept for ResizeImageScale.
        /// </summary>
        void CheckImageSize(string checkImagePath)
        {
            bool retValue = true;
            string newFilePath = checkImagePath;
            try
            {
                // When loading fails, both paths keep their previous values.
                int newWidth, newHeight;
                double resizeImageScale = 1.0;
                // The image is disposed before ResizeImage reads the same path, because
                // Image.FromFile keeps the file open for as long as the image lives.
                using (System.Drawing.Image img = Image.FromFile(checkImagePath))
                {
                    // GetNewFileSize returns whether a resize is wanted, and its out values give
                    // the target size and scale. When it returns false the original path is kept,
                    // but the scale it reported is still stored.
                    retValue = DataUtility.GetNewFileSize(img.Width, img.Height, out newWidth, out newHeight, out resizeImageScale);
                }

                if(retValue)
                {
                    newFilePath = DataUtility.ResizeImage(checkImagePath, newWidth, newHeight, null);
                }
                _originImageFilePath = checkImagePath;
                _imageFilePath = newFilePath;
                _resizeImageScale = resizeImageScale;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        void SetRotationInfo()
        {
            SeriesDataModel series = Parent;
            try
            {
                // A missing parent or empty Tags skips both steps, so Angle and the scales keep
                // their earlier values.
                if(String.IsNullOrEmpty(series?.Tags)) return;

                SetInitRotation(series.InitialTransfrom);
                SetRotation(series.Tags);
            }
            catch(Exception e)
            {
                Log.Error(e);
            }
        }

        void SetInitRotation(InitialTransfromData initData)
        {
            #region exception case
            // If initData is null, the next line throws; SetRotationInfo logs the exception, and
            // because the flag is not yet set, the next call tries again.
            if(_setInitMatrix) return;
            #endregion

            _initialMatrix = new Matrix(initData.M11, initData.M12, initData.M21, initData.M22,
                                        initData.Dx, initData.Dy);
            double angle;
            bool xFlip, yFlip;
            DataConverter.GetAngleFromMatrix(_initialMatrix, out angle, out xFlip, out yFlip);
            _initHFlip = xFlip;
            _initVFlip = yFlip;

            // The JPEG's own orientation is folded in before the flag is set, so it is read at
            // most once per successful build.
            SetInitImageOrientation();
            _setInitMatrix = true;
        }

        void SetInitImageOrientation()
        {
            int angle;
            bool isHFlip, isVFlip;
            // Each flip the file reports toggles the matching flag, so a file flip on top of an
            // initial flip cancels out.
            if(ImageUtility.GetJpegRotation(ImageFilePath, out angle, out isHFlip, out isVFlip) != UtilityModule.RotationType.Reset)
            {
                if(isHFlip) _initHFlip = !(_initHFlip);
                if(isVFlip) _initVFlip = !(_initVFlip);
            }
        }

        void SetRotation(string transformTags)
        {
            // The scales restart from 1 on every call, so flips are applied to an unflipped image
            // rather than piling up.
            _scaleX = _scaleY = 1.0;
            double angle;
            bool isHFlip, isVFlip;
            try
            {
                Matrix matrix = UtilityModule.CommonUtility.GetTransformFromTag(transformTags);
                DataConverter.GetAngleFromMatrix(matrix, out angle, out isHFlip, out isVFlip);
                // The initial matrix is applied before the tag transform. If SetInitRotation never
                // succeeded, _initialMatrix is the default WPF Matrix, which is the identity, so
                // only the tags count.
                DataConverter.GetAngleFromMatrix(Matrix.Multiply(_initialMatrix, matrix), out angle, out isHFlip, out isVFlip);
                Angle = angle;

                if(isHFlip)
                {
                    _scaleX *= -1;
                    _isHorizontalFilp = !_isHorizontalFilp;
                }
                if(isVFlip)
                {
                    _scaleY *= -1;
                    _isVerticalFilp = !_isVerticalFilp;
                }
            }
            catch(Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                // These are raised in finally because the scale fields are written directly, so
                // bindings refresh even when an exception has been logged.
                OnPropertyChanged("ScaleX");
                OnPropertyChanged("ScaleY");
            }
        }
        #endregion

        #region Dispose Methods
        protected override void Dispose(bool disposing)
        {
            if(!_disposed)
            {
                if(disposing)
                {
                    // The thumbnail is cleared through its property so bound views are notified;
                    // the parent link is dropped without notification.
                    InstanceThumbnailImg = null;
                    _parent = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
