// Stand-in for the maker's UIFramework library: the base view model (synchronous property change notification).
using System.ComponentModel;

namespace PRIRORA.UIFramework
{
    public partial class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual void Load()
        {
        }
    }
}
