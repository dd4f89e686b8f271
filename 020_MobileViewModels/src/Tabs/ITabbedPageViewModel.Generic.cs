namespace Mobile.ViewModels.Tabs
{
    /// <summary>
    /// A tabbed page whose tabs are keyed by TTabKind.
    /// </summary>
    public interface ITabbedPageViewModel<TTabKind> : ITabbedPageViewModel
    {
    }
}
