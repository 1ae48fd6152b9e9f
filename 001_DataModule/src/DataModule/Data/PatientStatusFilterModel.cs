/*
 * Pairs one receipt status with a checked flag for a status filter. The status is fixed at
 * construction, and only IsChecked can change and notify.
 */
namespace DataModule.Data
{
    public class PatientStatusFilterModel : BaseViewModel
    {
        #region Fields
        private ReceiptStatus _status;
        private bool _isChecked;
        #endregion

        #region Properties
        public ReceiptStatus Status
        {
            get { return _status; }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set 
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }
        #endregion

        #region Indexer
        public bool this[ReceiptStatus status]
        {
            // Returns this filter's own checked flag for any status passed in; the argument is not
            // compared with Status.
            get { return _isChecked; }
        }
        #endregion
        #region Constructors
        public PatientStatusFilterModel()
        {
            _status = ReceiptStatus.None;
            _isChecked = true;
        }

        public PatientStatusFilterModel(ReceiptStatus status, bool isChecked)
        {
            _status = status;
            _isChecked = isChecked;
        }
        #endregion
    }
}
