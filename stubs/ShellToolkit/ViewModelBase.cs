// Stand-in for the shell toolkit's ViewModelBase, which can't be had here: the base of the
// view models, raising PropertyChanged for the property that it is told of.
namespace JaldeMex.CustomerSoftware.Pace.ShellToolkit.ViewModel
{
    using System.ComponentModel;

    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
