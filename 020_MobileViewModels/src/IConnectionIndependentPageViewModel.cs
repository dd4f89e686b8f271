namespace Mobile.ViewModels
{
    /// <summary>
    /// Marks a screen that works without a server connection, so its title shows no connection status.
    /// </summary>
    public interface IConnectionIndependentPageViewModel
    {
    }
}
