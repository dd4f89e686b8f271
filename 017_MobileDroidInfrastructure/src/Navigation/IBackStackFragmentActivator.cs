using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// Creates the fragment that shows a back stack item.
    /// </summary>
    public interface IBackStackFragmentActivator
    {
        IBackStackFragment Create(IBackStackItem backStackItem);
    }
}
