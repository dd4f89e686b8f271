namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// Handles the platform back button on the UI thread.
    /// </summary>
    public interface IBackPressedUIThreadHandler
    {
        /// <summary>
        /// menuBackPressed is true when the press came from the menu's own back control.
        /// </summary>
        void OnBackPressed(bool menuBackPressed);
    }
}
