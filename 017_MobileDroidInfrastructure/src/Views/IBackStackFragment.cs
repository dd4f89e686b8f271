using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A fragment shown for one back stack item.
    /// </summary>
    public interface IBackStackFragment
    {
        /// <summary>
        /// Null until the fragment has found its item in the back stack.
        /// </summary>
        IBackStackItem BackStackItem { get; set; }

        /// <summary>
        /// Prepares the screen surroundings once the fragment becomes the top one.
        /// </summary>
        void SetupEnvironment();
    }
}
