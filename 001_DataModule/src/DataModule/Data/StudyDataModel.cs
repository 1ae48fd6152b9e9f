/*
 * Describes one study of a patient and owns its series; it sits between patient and series in the
 * patient, study, series and instance hierarchy. The full constructor only records the values and
 * the parent link, and series are added to SeriesList elsewhere.
 */
using LogModule;
using System;
using System.Collections.ObjectModel;
using UtilityModule;

namespace DataModule.Data
{
    public class StudyDataModel : BaseViewModel
    {
        #region Fields
        private string _uniqueID;
        private DateTime _createdDate;
        private string _description;
        private string _tags;

        private PatientDataModel _parent;

        private ObservableCollection<SeriesDataModel> _seriesList;
        #endregion

        #region Properties
        public string UniqueID
        {
            get{ return _uniqueID; }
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
        public PatientDataModel Parent
        {
            get { return _parent; }
            set 
            {
                _parent = value;
                OnPropertyChanged("Parent");
            }
        }

        public ObservableCollection<SeriesDataModel> SeriesList
        {
            get { return _seriesList; }
            set 
            {
                _seriesList = value;
                OnPropertyChanged("SeriesList");
            }
        }
        #endregion

        #region Constructors
        public StudyDataModel()
        {
            // The list is assigned to the field, so construction raises no SeriesList
            // notification, and the list always starts empty.
            _seriesList = new ObservableCollection<SeriesDataModel>();
        }

        /// <summary>
        /// createdDate is taken as given, unlike SeriesDataModel, which converts a raw number.
        /// </summary>
        public StudyDataModel(string uid, DateTime createdDate, string description, 
                            string tag, PatientDataModel patient) : this()
        {
            UniqueID = uid;
            CreatedDate = createdDate;
            Description = description;
            Tags = tag;
            // Only the back-reference is set; the study is not added to the patient's StudyList
            // here.
            Parent = patient;
        }
        #endregion

        #region Dispose Methods
        protected override void Dispose(bool disposing)
        {
            if(!_disposed)
            {
                if(disposing)
                {
                    // Explicit disposal drops the parent link, disposes each series (which
                    // disposes its own instances) and then releases the list, so SeriesList is
                    // null afterwards. With disposing false, only the base cleanup runs.
                    _parent = null;
                    CommonUtility.DisposeList<SeriesDataModel>(_seriesList);
                    _seriesList = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
