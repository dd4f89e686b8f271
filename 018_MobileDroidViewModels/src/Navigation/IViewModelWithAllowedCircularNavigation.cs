namespace Mobile.Droid.ViewModels.Navigation
{
    /// <summary>
    /// Marks a view model type that may be open more than once in the back stack.
    /// </summary>
    public interface IViewModelWithAllowedCircularNavigation
    {
    }
}
