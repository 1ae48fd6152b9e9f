/*
 * Describes one acquired series within a study: its identity, timing, modality, format, transform
 * tags and acquisition values, plus the instances it contains. The full constructor receives a raw
 * 64-bit time, keeps it in Created and stores its converted DateTime in CreatedDate, which each
 * InstanceDataModel copies. Instances read Tags, InitialTransfrom and ImageFormat from their
 * parent series to build their display orientation and report their format. The acquisition values
 * have private setters, so outside code can read them but only the constructor sets them.
 */
using LogModule;
using System;
using System.Collections.ObjectModel;
using UtilityModule;
using WebDataModule;

namespace DataModule.Data
{
    public class SeriesDataModel : BaseViewModel
    {
        #region Fields
        private string _uniqueID;
        private DateTime _createdDate;
        private ModalityType _modality;
        private string _description;
        private string _tags;
        public DataFmtType _imageFormat;
        private string _instanceUIDs;//space로 구분되어 있음
        private double _initialAngle;
        private double _angle;

        private StudyDataModel _parent;

        private ObservableCollection<InstanceDataModel> _instanceList;

        private Int64 _created;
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

        public ModalityType Modality
        {
            get { return _modality; }
            set 
            { 
                _modality = value;
                OnPropertyChanged("Modality");
            }
        }

        public string Description
        {
            get { return _description; }
            set 
            { 
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        public string Tags
        {
            get { return _tags; }
            set 
            {
                _tags = value;
                OnPropertyChanged("Tags");
            }
        }

        /// <summary>
        /// Each child InstanceDataModel reports this value as its own ImageFormat.
        /// </summary>
        public DataFmtType ImageFormat
        {
            get { return _imageFormat; }
            set 
            {
                _imageFormat = value;
                OnPropertyChanged("ImageFormat");
            }
        }

        public string InstanceUIDs
        {
            get { return _instanceUIDs; }
            set 
            {
                _instanceUIDs = value;
                OnPropertyChanged("InstanceUIDs");
            }
        }

        public double InitialAngle
        {
            get { return _initialAngle; }
            set 
            {
                _initialAngle = value;
                OnPropertyChanged("InitialAngle");
            }
        }

        public double Angle
        {
            get { return _angle; }
            set 
            { 
                _angle = value;
                OnPropertyChanged("Angle");
            }
        }

        public StudyDataModel Parent
        {
            get { return _parent; }
            set 
            {
                _parent = value;
                OnPropertyChanged("Parent");
            }
        }

        public ObservableCollection<InstanceDataModel> InstanceList
        {
            get { return _instanceList; }
            set 
            { 
                _instanceList = value;
                OnPropertyChanged("InstanceList");
            }
        }

        /// <summary>
        /// Holds the time exactly as received, next to its converted CreatedDate.
        /// </summary>
        public Int64 Created
        {
            get { return _created; }
            private set { _created = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves this null; an instance built on such a series fails
        /// to set its initial rotation, and that failure is logged.
        /// </summary>
        public InitialTransfromData InitialTransfrom { get; private set; }

        public Int64 AnatomicInfo { get; private set; }

        public Double kVp { get; private set; }

        public Double mA { get; private set; }

        public Double Dose { get; private set; }

        public Boolean IsCalibrated { get; private set; }

        public Double PixelSpacingH { get; private set; }

        public Double PixelSpacingV { get; private set; }

        public Boolean AcqByDevice { get; private set; }

        public String Alias { get; private set; }

        public Int64 InsertedSeq { get; private set; }

        public String ModalitySubType { get; private set; }

        public Int64 AnatomicInfo2 { get; private set; }
        #endregion

        #region Constructors
        public SeriesDataModel() : base()
        {
            // The list is set through the property, so a PropertyChanged for InstanceList is
            // raised during construction. It starts empty and is not filled from InstanceUIDs
            // here.
            InstanceList = new ObservableCollection<InstanceDataModel>();
        }

        /// <summary>
        /// Arguments map one-to-one onto properties; pixelX and pixelY become PixelSpacingH and
        /// PixelSpacingV.
        /// </summary>
        public SeriesDataModel(string uniqueID, Int64 dateTime,
                             ModalityType modality, string description,
                             string tags, DataFmtType imageformat,
                             string instanceUIDs, StudyDataModel study,
                             InitialTransfromData transformData,
                             Int64 anatomicInfo, Double kvp, Double ma, Double dose,
                             Boolean iscalibrated, Double pixelX, Double pixelY,
                             Boolean acqbydevice, String alias, Int64 insertedseq,
                             String modalitysubtype, Int64 anatomicinfo2)
                             : this()
        {
            UniqueID = uniqueID;
            Created = dateTime;// 받아온 값을 따로 Created에 넣는다.
            // DataConverter.LongToDate turns the same number into the DateTime used for display
            // and copied into instances.
            CreatedDate = DataConverter.LongToDate(dateTime);
            Modality = modality;
            Description = description;
            Tags = tags;
            ImageFormat = imageformat;
            InstanceUIDs = instanceUIDs;
            // Only the back-reference is set; the series is not added to that study's SeriesList
            // here.
            Parent = study;
            InitialTransfrom = transformData;
            // This runs after InitialTransfrom because the angle is derived from it. The field is
            // written directly, so InitialAngle raises no notification here.
            _initialAngle = DataConverter.GetAngleFromMatrix(InitialTransfrom);

            AnatomicInfo = anatomicInfo;
            kVp  = kvp;
            mA   = ma;
            Dose = dose;
            IsCalibrated = iscalibrated;
            PixelSpacingH = pixelX;
            PixelSpacingV = pixelY;
            AcqByDevice = acqbydevice;
            Alias = alias;
            InsertedSeq = insertedseq;
            ModalitySubType = modalitysubtype;
            AnatomicInfo2 = anatomicinfo2;
        }
        #endregion

        #region Dispose Methods
        protected override void Dispose(bool disposing)
        {
            if(!_disposed)
            {
                if(disposing)
                {
                    // The parent link is dropped first, then every instance is disposed and the
                    // list released, so InstanceList returns null after disposal.
                    _parent = null;
                    CommonUtility.DisposeList<InstanceDataModel>(_instanceList);
                    _instanceList = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
