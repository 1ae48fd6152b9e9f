using System;
using System.ComponentModel;

namespace DataModule
{
    /// <summary>
    /// Base for bindable models. Dispose(bool) does its work once, guarded by _disposed.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged, IDisposable
    {
        protected bool _disposed = false;

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void Dispose()
        {
            Dispose(true);            
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // Dropping all handlers releases subscribers, so later OnPropertyChanged calls
                // reach no one.
                PropertyChanged = null;
            }
            _disposed = true;
        }
    }
}
