using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels
{
    //quite a large module with many registrations. This part separate to make sure it is not disposed between tests
    //Normally the user would only navigate between tests.
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        /// <summary>
        /// Registers only the back stack. It lives in the root container, so it survives while
        /// test-level containers are disposed.
        /// </summary>
        public void RegisterServices(IContainerBuilder builder)
        {
            // A single instance here gives one back stack for the whole app lifetime.
            builder.RegisterSingleInstance<UIThreadBackStack, IUIThreadBackStack>();
        }
    }
}
