using System;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;
using DataModule;
using LogModule;
using UtilityModule;
using WebDataModule;

namespace SimpleAcquisition.SDFiData
{
    /// <summary>
    /// One acquired image with its original, rotated and edited file paths. Setting OriginImagePath
    /// deletes the edit files and reloads orientation, thumbnail and info.
    /// </summary>
    public class SDFiImage : BaseViewModel
    {
        #region Properties
        private string _originImagePath;
        private string _rotatedOriginPath;
        private string _editImagePath;
        private BitmapImage _thumbnail;
        private int _initAngle;
        private RotateFlipType _orientationType;
        private bool _horizontalFlip;
        private bool _verticalFlip;
        private bool _isSelected;
        private string _imageInfo;

        /// <summary>
        /// Origin image path
        /// </summary>
        public string OriginImagePath
        {
            get => _originImagePath;
            set
            {
                // With one argument this binds to the private overload, the one without an
                // optional parameter. That overload does the delete-and-reload work.
                ChangeOriginPath(value);
                _originImagePath = value;
                OnPropertyChanged("OriginImagePath");
            }
        }
        /// <summary>
        /// origin image를 원점으로 회전/뒤집기 한 이미지의 경로
        /// _orientationType에 의해 설정된 회전 / flip 효과를 실제로 이미지에 적용한 경우의 path
        /// </summary>
        public string RotatedOriginPath
        {
            get => _rotatedOriginPath;
            set => _rotatedOriginPath = value;
        }

        /// <summary>
        /// origin image로부터 회전/뒤집기/자르기 정보를 전달받아 수정된 이미지의 경로
        /// origin image에 _orientationType을 이용해 원점으로 회전된 결과가 저장된 경로. 
        /// 이후에 한 edit은 반영되지 않음.
        /// </summary>
        public string EditImagePath
        {
            get => _editImagePath;
            set
            {
                _editImagePath = value;
                OnPropertyChanged("EditImagePath");
            }
        }
        public BitmapImage Thumbnail
        {
            get => _thumbnail;
            set
            {
                _thumbnail = value;
                OnPropertyChanged("Thumbnail");
            }
        }
        public int InitAngle
        {
            get => _initAngle;
            set
            {
                _initAngle = value;
                OnPropertyChanged("InitAngle");
            }
        }

        public RotateFlipType OrientationType => _orientationType;
        public double DisplayImageScaleX => _horizontalFlip ? -1 : 1;
        public double DisplayImageScaleY => _verticalFlip ? -1 : 1;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        public string ImageInfo
        {
            get => _imageInfo;
            set
            {
                _imageInfo = value;
                OnPropertyChanged("ImageInfo");
            }
        }

        #endregion


        public SDFiImage()
        {
        }

        /// <summary>
        /// Stores the path only. No files are touched and orientation and thumbnail are not
        /// reloaded. A notification is raised only when isNotify is true.
        /// </summary>
        public void ChangeOriginPath(string path, bool isNotify = false)
        {
            _originImagePath = path;
            if(isNotify)
            {
                OnPropertyChanged("OriginImagePath");
            }
        }

        private void ChangeOriginPath(string filePath)
        {
            // The previous path is still stored at this point. For a missing file, the previous
            // thumbnail, orientation and info remain.
            if (!File.Exists(filePath))
            {
                return;
            }

            // 기존 파일이 있으면 먼저 지우기
            DeleteEditImages(filePath);
            
            // GetJpegRotation writes the fields through out parameters, bypassing the setters, so
            // the notifications below are raised by hand.
            _orientationType = filePath.GetJpegRotation(out _initAngle, out _horizontalFlip, out _verticalFlip);

            OnPropertyChanged("InitAngle");
            OnPropertyChanged("DisplayImageScaleX");
            OnPropertyChanged("DisplayImageScaleY");            

            BitmapImage image = filePath.LoadBitmapImage(100);//이 작업이 너무 많아서 300 -> 100으로 변경함
            // When loading fails, the old Thumbnail and ImageInfo are kept.
            if(image == null)
            {
                return;
            }
            Thumbnail = image;
            LoadImageInfo(filePath);
        }

        private void LoadImageInfo(string imagePath)
        {
            DateTime createTime = File.GetCreationTime(imagePath);
            this.ImageInfo = string.Format("{0} \r\n{1}", Path.GetFileName(imagePath), createTime);
        }

        /// <summary>
        /// Changes the stored path only. Nothing is reloaded or deleted, and no notification is
        /// raised.
        /// </summary>
        public void RenameOriginFile(string newFilePath)
        {
            _originImagePath = newFilePath;
        }

        /// <summary>
        /// The edited file already holds the rotation, so the display angle is zeroed first.
        /// InitAngle stays 0 even if the thumbnail load fails.
        /// </summary>
        public void LoadEditThumbnail()
        {
            InitAngle = 0;
            BitmapImage eThumbnail = EditImagePath.LoadBitmapImage(100);
            if (eThumbnail != null)
            {
                Thumbnail = eThumbnail;
            }
        }

        /// <summary>
        /// Thumbnail is cleared through the property so bindings receive null before base.Dispose
        /// drops the PropertyChanged handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_thumbnail != null)
                    {
                        Thumbnail = null;
                    }
                }
            }

            base.Dispose(disposing);
        }

        // edit image thumbnail이 pack uri에 올라가서 파일을 overwrite하거나
        // originPath를 변경해 rotateFlip된 이미지를 바라볼 때
        // 이미지 이외의 프로그램이 이미지를 점유하고 있어 이미지 변경이 되지 않는 문제가 발생함
        // 그래서 이미지들을 모두 지움
        private void DeleteEditImages(string newOriginPath)
        {
            // 회전/뒤집기/자르기 후 저장한 파일. 회전/뒤집기/자르기 하지 않은 경우 경로는 originPath와 같음
            if (_rotatedOriginPath != OriginImagePath && _rotatedOriginPath != newOriginPath && File.Exists(_rotatedOriginPath))
            {
                // The inequality checks keep the previous original, when no edit was saved, and the
                // new original from being deleted.
                File.Delete(_rotatedOriginPath);
            }

            // originPath에 회전/뒤집기/자르기 후 저장한 파일
            if (File.Exists(_editImagePath))
            {
                File.Delete(_editImagePath);
            }
        }
    }
}
