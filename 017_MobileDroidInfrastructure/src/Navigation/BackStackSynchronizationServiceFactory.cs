/*
 * Builds back stack synchronization services. Each service combines the back stack, dispatchers
 * and event source held here with the activator, fragment manager adapter and transaction
 * availability service passed to Create. Each call returns a new service, which subscribes to the
 * shared back stack and availability events in its constructor. The caller therefore owns it and
 * should dispose it to stop it reacting. Create must run on the UI thread, because that
 * constructor asserts it.
 */
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.Infrastructure.Navigation
{
    public sealed class BackStackSynchronizationServiceFactory : IBackStackSynchronizationServiceFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIBackStackMainThreadEventSource _uiBackStackMainThreadEventSource;
        private readonly IUIThreadBackStack _uiThreadBackStack;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public BackStackSynchronizationServiceFactory(IUIThreadBackStack uiThreadBackStack,
                                                      IUIThreadDispatcher uiThreadDispatcher,
                                                      IMainThreadDispatcher mainThreadDispatcher,
                                                      IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource)
        {
            _uiThreadBackStack = uiThreadBackStack;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiBackStackMainThreadEventSource = uiBackStackMainThreadEventSource;
        }

        public IBackStackSynchronizationService Create(IBackStackFragmentActivator backStackFragmentActivator, IFragmentManagerAdapter fragmentManagerAdapter, IFragmentTransactionAvailabilityService fragmentTransactionAvailabilityService)
        {
            return new BackStackSynchronizationService(_uiThreadBackStack, backStackFragmentActivator, _uiThreadDispatcher, _mainThreadDispatcher, _uiBackStackMainThreadEventSource, fragmentManagerAdapter, fragmentTransactionAvailabilityService);
        }
    }
}
