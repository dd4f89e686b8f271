using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// The fragment shown in the main content frame; read on the UI thread.
    /// </summary>
    public interface ITopFragmentUIThreadService
    {
        /// <summary>
        /// Null when no main activity or no fragment is shown.
        /// </summary>
        IFragmentWithDataContext TopFragment { get; }
    }
}
