/*
 * Supplies change notification for view models through a single PropertyChanged event. SetProperty
 * stores a value and raises the event only when the value actually changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] String propertyName = null)
        {
            // Equality uses Object.Equals, so setting an equal value raises nothing and returns
            // false.
            if (Object.Equals(storage, value))
                return false;

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            // Copied to a local first so that a handler removed between the check and the call
            // cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
