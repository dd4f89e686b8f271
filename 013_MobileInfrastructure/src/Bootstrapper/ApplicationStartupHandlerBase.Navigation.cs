using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Bootstrapper
{
    public abstract partial class ApplicationStartupHandlerBase
    {
        /// <summary>
        /// Opens the initial app as the only screen of the back stack.
        /// </summary>
        private void NavigateToApp()
        {
            var configuration = new BackStackConfiguration(new IBackStackConfigurationItem[]
            {
                new BackStackConfigurationItem(GetInitialAppType())
            });

            NavigateAndRaiseEvent(configuration);
        }
    }
}
