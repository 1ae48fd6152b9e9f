/*
 * Holds one decoded DICOM image for display: its raw pixel buffer, a windowed copy with its lookup
 * table, geometry, pixel encoding and window center and width. Most properties raise
 * PropertyChanged through BaseViewModel so bound views refresh, but MinValue, MaxValue and
 * IsSigned do not. The constructor sets both bit depths to 8 and leaves the window values at zero.
 * Initialized then derives default windowing from BitsAllocated if either window value is still
 * zero, so BitsAllocated should be set before Initialized is called. DpiX and DpiY convert
 * millimetre pixel spacing to dots per inch.
 */
using System;
using System.Windows.Media;

namespace DataModule.Data
{
    public class DicomImageModel : BaseViewModel
    {
        #region fields
        private string _dicomFilePath;
        private byte[] _originBuffer;
        private byte[] _windowingBuffer;
        private int[] _windowingLut;
        private int _imageWidth;
        private int _imageHeight;
        private string _patientName;
        private double _pixelSpacingX;

        /// <summary>
        /// Assigning this public field directly changes PixelSpacingY and DpiY without raising
        /// PropertyChanged.
        /// </summary>
        public double _pixelSpacingY;
        private int _windowCenter;
        private int _windowWidth;

        /// <summary>
        /// Writing this field directly leaves _isSigned as it was; only the PixelRepresentation
        /// setter keeps the two in step.
        /// </summary>
        public PixelRepresentationType _pixelRepresentation;
        public bool _isSigned;
        public int _samplesPerPixel;

        private int _bitsAllocated;
        private int _bitsStored;
        private int _highBit;
        private PixelFormat _pixelFormat;
        private int _stride;

        private int _minValue;
        private int _maxValue;
        #endregion

        #region properties
        public string DicomFilePath
        {
            get { return _dicomFilePath; }
            set 
            { 
                _dicomFilePath = value;
                OnPropertyChanged("DicomFilePath");
            }
        }

        public byte[] OriginBuffer
        {
            get { return _originBuffer; }
            set 
            {
                _originBuffer = value;
                OnPropertyChanged("OriginBuffer");
            }
        }

        public byte[] WindowingBuffer
        {
            get { return _windowingBuffer; }
            set 
            {
                _windowingBuffer = value;
                OnPropertyChanged("WindowingBuffer");
            }
        }

        public int[] WindowingLut
        {
            get { return _windowingLut; }
            set
            {
                _windowingLut = value;
                OnPropertyChanged("WindowingLut");
            }
        }

        public int ImageWidth
        {
            get { return _imageWidth; }
            set 
            {
                _imageWidth = value;
                OnPropertyChanged("ImageWidth");
            }
        }

        public int ImageHeight
        {
            get { return _imageHeight; }
            set 
            {
                _imageHeight = value;
                OnPropertyChanged("ImageHeight");
            }
        }

        public string PatientName
        {
            get { return _patientName; }
            set 
            {
                _patientName = value;
                OnPropertyChanged("PatientName");
            }
        }

        public double PixelSpacingX
        {
            get { return _pixelSpacingX; }
            set
            {
                _pixelSpacingX = value;
                OnPropertyChanged("PixelSpacingX");
            }
        }

        /// <remarks>
        /// The original DPI.x measurement is inches. A DPI of 96 is the widely presumed image resolution. (1inch == 25.4mm)
        /// A DPI that works well for the linear measurement is dependent on the actual value of the PixelSpacingX.
        /// If the PixelSpacingX has a value(not 0), DpiX related to the PixelSpacingX value.
        /// Otherwise DpiX == 96.
        /// </remarks>
        public double DpiX
        {
            get
            {
                // For example, a spacing of 0.1 mm gives 25.4 / 0.1 = 254 dpi, and the zero check
                // avoids dividing by zero for images that have no spacing.
                if(_pixelSpacingX != 0)
                {
                    return 25.4 / _pixelSpacingX;
                }
                else
                {
                    return 96.0;
                }
            }
        }

        public double PixelSpacingY
        {
            get { return _pixelSpacingY; }
            set
            {
                _pixelSpacingY = value;
                OnPropertyChanged("PixelSpacingY");
            }
        }

        /// <remarks>
        /// The original DPI.y measurement is inches. A DPI of 96 is the widely presumed image resolution. (1inch == 25.4mm)
        /// A DPI that works well for the linear measurement is dependent on the actual value of the PixelSpacingY.
        /// If the PixelSpacingY has a value(not 0), DpiY related to the PixelSpacingY value.
        /// Otherwise DpiY == 96.
        /// </remarks>
        public double DpiY
        {
            get
            {
                // This is the same conversion as DpiX: a spacing of 0.2 mm gives 127 dpi.
                if(_pixelSpacingY != 0)
                {
                    return 25.4 / _pixelSpacingY;
                }
                else
                {
                    return 96.0;
                }
            }
        }

        public int WindowCenter
        {
            get { return _windowCenter; }
            set
            {
                _windowCenter = value;
                OnPropertyChanged("WindowCenter");
            }
        }

        public int WindowWidth
        {
            get { return _windowWidth; }
            set
            {
                _windowWidth = value;
                OnPropertyChanged("WindowWidth");
            }
        }

        public PixelRepresentationType PixelRepresentation
        {
            get { return _pixelRepresentation; }
            set 
            {
                _pixelRepresentation = value;
                OnPropertyChanged("PixelRepresentation");
                // Convert.ToBoolean maps the enum's underlying value, so Signed (1) gives true.
                // IsSigned raises no notification of its own, so bindings see this change only
                // through PixelRepresentation.
                _isSigned = Convert.ToBoolean(_pixelRepresentation);
            }
        }

        public bool IsSigned { get { return _isSigned;} }

        public int SamplesPerPixel
        {
            get { return _samplesPerPixel; }
            set 
            {
                _samplesPerPixel = value;
                OnPropertyChanged("SamplesPerPixel");
            }
        }

        public int BitsAllocated
        {
            get { return _bitsAllocated; }
            set 
            {
                _bitsAllocated = value;
                OnPropertyChanged("BitsAllocated");
            }
        }

        public int BitsStored
        {
            get { return _bitsStored; }
            set 
            {
                _bitsStored = value;
                OnPropertyChanged("BitsStored");
            }
        }

        public int HighBit
        {
            get { return _highBit; }
            set 
            {
                _highBit = value;
                OnPropertyChanged("HighBit");
            }
        }

        public PixelFormat PixelFormat
        {
            get { return _pixelFormat; }
            set
            {
                _pixelFormat = value;
                OnPropertyChanged("PixelFormat");
            }
        }

        public int Stride
        {
            get { return _stride; }
            set 
            {
                _stride = value;
                OnPropertyChanged("Stride");
            }
        }

        /// <summary>
        /// MinValue and MaxValue are plain storage with no change notification, and nothing in this
        /// class reads them.
        /// </summary>
        public int MinValue 
        {
            get { return _minValue; }
            set { _minValue = value; }
        }
        public int MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }
        #endregion

        #region constructor
        public DicomImageModel()
        {
            _pixelSpacingX = 0;
            _pixelSpacingY = 0;
            _windowWidth = 0; _windowCenter = 0;
            _minValue = 0; _maxValue = 0;
            // Both bit depths default to 8, so an image whose BitsAllocated is never set gets
            // 8-bit default windowing.
            _bitsAllocated = _bitsStored = 8;
        }
        #endregion

        #region methods
        public void Initialized()
        {
            // Windowing is filled in when either value is zero, so a file that supplies only one
            // of them has both replaced, and a center of 0 is also treated as missing.
            if(_windowWidth == 0 || _windowCenter == 0)
            {
                SetWindowingValue();
            }
        }

        void SetWindowingValue()
        {
            #region 범위형 또는 부호형일 때 Windowing의 초기값 설정
            // The full range of the allocated bits becomes the width, and the center sits just
            // above half. With 8 bits the width is 256 and the center is 256 / 2 + 2 = 130; with
            // 16 bits they are 65536 and 32770. The fields are written directly, so WindowWidth
            // and WindowCenter raise no PropertyChanged here.
            int referenceValue = (int)Math.Pow(2.0, _bitsAllocated);
            _windowWidth = referenceValue;
            _windowCenter = _windowWidth / 2 + 2;
            #endregion
        }
        #endregion

        #region Dispose Methods
        protected override void Dispose(bool disposing)
        {
            if(!_disposed)
            {
                // Only explicit disposal drops the three pixel arrays so they can be collected; a
                // call with disposing false goes straight to the base class.
                if(disposing)
                {
                    _originBuffer = null;
                    _windowingBuffer = null;
                    _windowingLut = null;

                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
