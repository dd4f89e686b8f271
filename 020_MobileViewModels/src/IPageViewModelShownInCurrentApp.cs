namespace Mobile.ViewModels
{
    /// <summary>
    /// Marks a screen that is shown inside the app currently selected instead of switching apps.
    /// </summary>
    public interface IPageViewModelShownInCurrentApp
    {
    }
}
