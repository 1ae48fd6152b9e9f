/*
 * Holds one patient's identity and contact details and owns the list of that patient's studies.
 * The display name is built and stored in ChangePatientName, so PatientName changes only through
 * that method. Disposing the patient disposes every study in the list, and each study disposes its
 * own series.
 */
using DataModule;
using System;
using System.Collections.ObjectModel;
using UtilityModule;

namespace DataModule.Data
{
    public class PatientDataModel : BaseViewModel
    {
        #region Fields
        private string _uniqueID;
        private string _chartID;
        /// <summary>
        /// FirstName + LastName
        /// </summary>
        public string _patientName;
        public DateTime _birthdayData;
        public GenderType _gender;
        public string _address;
        public string _addressDetail;
        public string _email;
        public string _mobilePhone;
        public string _phone;
        public string _facePictureUid;
        public string _uidLastCapturedSeries;
        public Int64 _dateTimeUtcLastCapturedSeries;
        public Int32 _modalityLastCapturedSeries;
        public Int32 _registeredBy;
        public string _patientComment;
        private ObservableCollection<StudyDataModel> _studyList;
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

        public string ChartID
        {
            get { return _chartID; }
            set 
            {
                _chartID = value;
                OnPropertyChanged("ChartID");
            }
        }

        private string _firstName { get; set; }

        private string _middleName { get; set; }

        private string _lastName { get; set; }

        /// <summary>
        /// FirstName + LastName
        /// </summary>
        public string PatientName { get { return _patientName; } }

        public DateTime BirthdayData
        {
            get { return _birthdayData; }
            set 
            { 
                _birthdayData = value;
                OnPropertyChanged("BirthdayData");
            }
        }

        public GenderType Gender { get; set; }

        public string Address { get; set; }

        public string AddressDetail { get; set; }

        public string Email { get; set; }

        public string MobilePhone { get; set; }

        public string Phone { get; set; }

        public string FacePictureUid { get; set; }

        public string UidLastCapturedSeries { get; set; }

        public Int64 DateTimeUtcLastCapturedSeries { get; set; }

        public Int32 ModalityLastCapturedSeries { get; set; }

        public Int32 RegisteredBy { get; set; }

        public string PatientComment { get; set; }

        public ObservableCollection<StudyDataModel> StudyList
        {
            get { return _studyList; }
            set 
            { 
                _studyList = value;
                OnPropertyChanged("StudyList");
            }
        }
        #endregion

        #region Constructors
        public PatientDataModel()
        {
            _studyList = new ObservableCollection<StudyDataModel>();
        }

        public PatientDataModel(string uid, string chartID, string firstName, string middleName, string lastName, DateTime birth, int gender) : this()
        {
            UniqueID = uid;
            ChartID = chartID;
            ChangePatientName(firstName, middleName, lastName);
            // The int is cast without a range check: 0 to 3 map to None, Male, Female and Other,
            // and any other number is kept as an unnamed GenderType value.
            Gender = (GenderType)gender;
            BirthdayData = birth;
        }
        #endregion

        #region Methods
        public bool ChangePatientName(string firstName, string middleName, string lastName)
        {
            _firstName = firstName;
            _middleName = middleName;
            _lastName = lastName;
            // The order is last name, a space, then first name, and the middle name is left out:
            // last "L" and first "F" give "L F". A null part formats as empty, leaving a leading
            // or trailing space.
            _patientName = String.Format("{0} {1}", lastName, firstName);
            OnPropertyChanged("PatientName");

            // The method always returns true; no input is rejected.
            return true;
        }

        public string GetPatientPrintName()
        {
            // The print order differs from PatientName: first, last, then middle, each trimmed.
            // Every part must be non-null because Trim is called on each, and an empty middle name
            // leaves a trailing space.
            return _firstName.Trim() + " " + _lastName.Trim() + " " + _middleName.Trim();            
        }
        #endregion

        #region Dispose Methods
        ~PatientDataModel()
        {
            // The finalizer passes false, so the study list is left to the collector and only the
            // base cleanup runs.
            Dispose(disposing: false);
        }

        protected override void Dispose(bool disposing)
        {
            if(!_disposed)
            {
                if(disposing)
                {
                    // Each study is disposed before the list reference is dropped, so StudyList
                    // returns null afterwards.
                    CommonUtility.DisposeList<StudyDataModel>(_studyList);
                    _studyList = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
