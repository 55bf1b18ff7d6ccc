/*
 * Base for models that raise PropertyChanged through SetProperty, which stores a new value and
 * notifies only when it differs.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DesktopCapture.Models
{
    abstract class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetProperty<T>(ref T field, T value,
            [CallerMemberName] string propertyName = "")
        {
            // Equal values, including two nulls, leave the field as it is and raise nothing.
            if (object.Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
