namespace Mobile.ViewModels
{
    /// <summary>
    /// A view model the navigation service can push, keep in the back stack and close.
    /// </summary>
    public interface INavigatableViewModel : System.ComponentModel.INotifyPropertyChanged
    {
    }
}
