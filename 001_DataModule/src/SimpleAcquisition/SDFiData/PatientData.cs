using WebDataModule;
using System;
using UtilityModule;
using LogModule;
using System.Collections.Generic;
using DataModule;

namespace SimpleAcquisition.SDFiData
{
    /// <summary>
    /// Patient row for the UI. Birth date, age and gender come either from the web record or from
    /// the server birth date string plus the seven-digit resiNo.
    /// </summary>
    public class PatientData : BaseViewModel
    {
        #region Properties
        private int _number;
        private ReceiptStatus _status;        
        private string _doctor;
        private string _chartID;
        private int _age;
        private GenderType _gender;
        private string _patientName;
        private List<String> _patientNameList;
        private string _matchPatientName;
        private DateTime _birthDate;
        private bool _isVisible;
        private bool _invalidRegiNo;
        private DateTime _lastViewedDate;

        public int Number
        {
            get => _number;
            set
            {
                _number = value;
                OnPropertyChanged("Number");
            }
        }

        public ReceiptStatus Status
        {
            get => _status;
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }        

        public string Doctor
        {
            get => _doctor;
            set
            {
                _doctor = value;
                OnPropertyChanged("Doctor");
            }
        }

        public string ChartID
        {
            get => _chartID;
            set
            {
                _chartID = value;
                OnPropertyChanged("ChartID");
            }
        }

        public int Age
        {
            get => _age;
            set
            {
                _age = value;
                OnPropertyChanged("Age");
            }
        }

        public GenderType Gender
        {
            get => _gender;
            set
            {
                _gender = value;
                OnPropertyChanged("Gender");
            }
        }

        public string PatientName
        {
            get => _patientName;
            set
            {
                _patientName = value;
                OnPropertyChanged("PatientName");
            }
        }

        public List<string> PatientNameList
        {
            get => _patientNameList;
            set
            {
                _patientNameList = value;
                OnPropertyChanged("PatientNameList");
            }
        }

        public string MatchPatientName => _matchPatientName;
        
        public DateTime BirthDate
        {
            get => _birthDate;
            set
            {
                _birthDate = value;
                OnPropertyChanged("BirthDate");
            }
        }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                _isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        public bool InvalidRegiNo => _invalidRegiNo;
        public DateTime LastViewedDate
        {
            get => _lastViewedDate;
            set => _lastViewedDate = value;
        }
        #endregion

        public PatientData()
        {
            _status = ReceiptStatus.None;
            _invalidRegiNo = false;
        }

        /// <summary>
        /// Name is built as "Last First". If lastViewedDate is null, LastViewedDate keeps
        /// DateTime.MinValue.
        /// </summary>
        public PatientData(WebPatientData patientData, DateTime? lastViewedDate = null) : this()
        {
            _patientName = string.Format("{0} {1}", patientData.LastName, patientData.FirstName);
            _chartID = patientData.ChartID;
            _isVisible = true;
            _birthDate = DataConverter.LongToDate(patientData.BirthdayData.MilliSecondsSinceEpoch);
            _age = _birthDate.GetAge();
            _gender = (GenderType)patientData.Gender;
            if (lastViewedDate.HasValue)
            {
                _lastViewedDate = lastViewedDate.Value;
            }
        }

        /// <summary>
        /// searchedData must not be null, because its Birthdate is read unconditionally. Status is
        /// cast straight from StatusNo, so an unlisted number becomes an undefined enum value.
        /// </summary>
        public PatientData(OneClickReceiptPatientData patientData, OneClickPatientData searchedData)
        {
            _number = patientData.Acpt_seq;
            _status = (ReceiptStatus)patientData.StatusNo;
            _patientName = patientData.PatientName;
            _chartID = patientData.PatientID;
            _doctor = patientData.DoctorName;
            _isVisible = true;
            SetBirthAndGender(patientData.ResiNo, searchedData.Birthdate);
        }

        /// <summary>
        /// This constructor does not set IsVisible, so it stays false, unlike the other two that
        /// fill from a record.
        /// </summary>
        public PatientData(OneClickPatientData patientData)
        {
            _patientName = patientData.pntname;
            _chartID = patientData.pntuid;
            SetBirthAndGender(patientData.resino, patientData.Birthdate);
        }

        /// <summary>
        /// The server birth date string wins over resiNo for the birth date. resiNo still supplies
        /// gender. InvalidRegiNo ends up true when resiNo is null, of the wrong length or its date
        /// cannot be parsed.
        /// </summary>
        private void SetBirthAndGender(int? resiNo, string birthDate)
        {
            bool isInvalidRegiNo = false;
            try
            {
                // This runs before the resiNo checks, so a usable server birth date is applied
                // even when resiNo is null or malformed.
                bool convertResult = ConvertBirthDate(birthDate);

                // With no resiNo, gender stays at its default value. Birth date and age are set
                // only if the server string parsed.
                if (!resiNo.HasValue)
                {
                    isInvalidRegiNo = true;
                    _invalidRegiNo = true;
                    Log.Debug("resiNo is null");
                    return;
                }

                var resiNoStr = resiNo.ToString();
                // An int drops leading zeros. For example, 0101053 arrives as 101053, is padded
                // back to "0101053", and splits into "010105" and "3"; 0012254 arrives as 12254.
                if (resiNoStr.Length < 7)
                {
                    resiNoStr = resiNoStr.PadLeft(7, '0');
                }
                // A longer number is logged and skipped. Birth date and age are still set if the
                // server date parsed, gender is left unchanged, and InvalidRegiNo ends up true.
                if (resiNoStr.Length != 7)
                {
                    Log.Debug("resiNo is invalid : " + resiNo.ToString());
                    isInvalidRegiNo = true;
                    return;
                }

                // resiNo: 생년월일 6자리 + 성별 1자리, 길이 7
                string birthStr = resiNoStr.Substring(0, 6);
                string checkStr = resiNoStr.Substring(6, 1);// 성별 판단
                string startNumber = "19";// 년도 시작수

                // Odd digits 1 to 7 mean male and even digits 2 to 8 mean female. 0 and 9 fall to
                // Other.
                if (checkStr == "1" || checkStr == "3" || checkStr == "5" || checkStr == "7")
                {
                    _gender = GenderType.Male;
                }
                else if (checkStr == "2" || checkStr == "4" || checkStr == "6" || checkStr == "8")
                {
                    _gender = GenderType.Female;
                }
                else
                {
                    _gender = GenderType.Other;
                }

                // Digits 3, 4, 7 and 8 put the birth year in the 2000s, all others in the 1900s.
                // For example, "010105" with "3" becomes 20010105.
                if (checkStr == "3" || checkStr == "4" || checkStr == "7" || checkStr == "8")
                {
                    startNumber = "20";
                }

                if (!convertResult)//서버에서 받은birthdate가 없을 경우 resiNo로 계산
                {
                    birthStr = startNumber + birthStr;
                    // ParseExact throws on an impossible date such as month 13. The catch below
                    // logs it and sets InvalidRegiNo true.
                    _birthDate = DateTime.ParseExact(birthStr, "yyyyMMdd", null);
                }

                // A birth date in the future gives a negative age, so it is clamped to 0.
                _age = _birthDate.GetAge();
                if(_age < 0)
                {
                    _age = 0;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                Log.Debug("Failed to Set Birth and Gender. ResiNo is invalid : " + resiNo.ToString());
                isInvalidRegiNo = true;
            }
            finally
            {
                // This runs on every exit, including the early returns, so the flag always
                // reflects the final isInvalidRegiNo.
                _invalidRegiNo = isInvalidRegiNo;
            }
        }

        /// <summary>
        /// Expects exactly "yyyy-MM-dd". On null, empty or any other format it returns false and
        /// _birthDate keeps its previous value.
        /// </summary>
        private bool ConvertBirthDate(string birthDate)
        {
            if (!string.IsNullOrEmpty(birthDate))
            {
                try
                {
                    _birthDate = DateTime.ParseExact(birthDate, "yyyy-MM-dd", null);
                    _age = _birthDate.GetAge();
                    if (_age < 0)
                    {
                        _age = 0;
                    }
                    return true;
                }
                catch (Exception)
                {
                    Log.Debug("Failed to convert the patient birthdate : " + birthDate);
                    return false;
                }                
            }            
            return false;
        }
    }

    /// <summary>
    /// Search-list entry that adds focus and selection state. Both start false.
    /// </summary>
    public class SearchedPatientData : PatientData
    {
        bool _isFocused;
        bool _isSelected;

        public bool IsFocused
        {
            get => _isFocused;
            set
            {
                _isFocused = value;
                OnPropertyChanged("IsFocused");
            }
        }
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public SearchedPatientData(OneClickPatientData patientData) : base(patientData)
        {
            _isFocused = false;
            _isSelected = false;
        }

        public SearchedPatientData(WebPatientData patientData) : base(patientData)
        {
            _isFocused = false;
            _isSelected = false;
        }
    }
}
