/*
 * Starts and stops the main-thread side of the chart data for a UI-thread data manager. It is
 * built and disposed on the UI thread. It queues onto the main dispatcher the creation of a
 * main-thread data manager and of the service that mirrors it into the UI manager, then announces
 * the new manager through an event raised on the main thread. Disposal cancels a creation that has
 * not run yet and queues teardown of the synchronization service on the main thread.
 */
using System;
using Common.Domain.TestInstrumentation;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.Chart;

namespace Mobile.AlgoModel.DataManager
{
    [Export(InstanceKind.PerDependency, typeof(IUIThreadDataManagerSynchronizationContainer))]
    public class UIThreadDataManagerSynchronizationContainer : MemoryTrackingObject, IUIThreadDataManagerSynchronizationContainer
    {
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IMainThreadDataManagerFactory _mainThreadDataManagerFactory;
        private readonly IFactory<IMainThreadDataManager, IUIThreadDataManager, IMainThreadDataManagerSynchronizationService> _mainThreadDataManagerSynchronizationServiceFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDataManager _uiThreadDataManager;
        /// <summary>
        /// This field is only written and read inside actions run by the main dispatcher. It stays
        /// null until creation has run.
        /// </summary>
        private IMainThreadDataManagerSynchronizationService _mainThreadDataManagerSynchronizationService;

        public UIThreadDataManagerSynchronizationContainer(IUIThreadDataManager uiThreadDataManager, IMainThreadDataManagerFactory mainThreadDataManagerFactory, IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory, IFactory<IMainThreadDataManager, IUIThreadDataManager, IMainThreadDataManagerSynchronizationService> mainThreadDataManagerSynchronizationServiceFactory)
        {
            ThreadAssert.IsUI();

            _uiThreadDataManager = uiThreadDataManager;
            _mainThreadDataManagerFactory = mainThreadDataManagerFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
			_mainThreadDataManagerSynchronizationServiceFactory = mainThreadDataManagerSynchronizationServiceFactory;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        public void CreateMainThreadValue()
        {
            // Creation is queued rather than run here because the synchronization service asserts
            // the main thread in its constructor. The private token lets Dispose cancel the
            // creation if it is still pending.
            _mainThreadDispatcher.ExecuteAsync(CreateMainThreadDataManager, DispatcherPriority.High, _privateCancellationToken.PublicToken);
        }

        private void CreateMainThreadDataManager()
        {
            var mainThreadDataManager = _mainThreadDataManagerFactory.Create();
            _mainThreadDataManagerSynchronizationService = _mainThreadDataManagerSynchronizationServiceFactory.Create(mainThreadDataManager, _uiThreadDataManager);
            // The event is raised on the main thread after the synchronization service exists, so
            // subscribers receive a manager that is already wired to the UI side.
            MainThreadValueCreated.Raise(mainThreadDataManager);
        }

        public event Action<IMainThreadDataManager> MainThreadValueCreated;

        public void Dispose()
        {
            ThreadAssert.IsUI();

            _privateCancellationToken.Cancel();
            
            // Teardown uses the token that is never cancelled, so it is still queued after the
            // cancellation above. The null check covers the case where creation never ran.
            _mainThreadDispatcher.ExecuteAsync(DisposeInMainThread, DispatcherPriority.High, PublicCancellationToken.None);
        }

        private void DisposeInMainThread()
        {
            _mainThreadDataManagerSynchronizationService?.Dispose();
        }
    }
}
