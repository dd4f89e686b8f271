namespace Mobile.ViewModels.Navigation
{
    public interface IMenuItemsObservableCollection
    {
    }
}
