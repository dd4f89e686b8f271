namespace Mobile.ViewModels
{
    /// <summary>
    /// Marks the root screen of an app; the back button on it leaves the app.
    /// </summary>
    public interface IRootViewModel
    {
    }
}
