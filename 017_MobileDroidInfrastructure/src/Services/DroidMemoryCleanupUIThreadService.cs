/*
 * Handles mild and full memory-cleanup requests raised on the UI thread by running garbage
 * collection work on the thread pool. A mild request waits a fixed delay and then collects once. A
 * full request runs several collect-and-finalize rounds back to back. Event subscriptions are
 * added in the constructor and removed in Dispose.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure.Services
{
    public class DroidMemoryCleanupUIThreadService : IDroidMemoryCleanupUIThreadService
    {
        /// <summary>
        /// Number of collect-then-wait-for-finalizers rounds in a full cleanup; with 3, the loop
        /// collects three times and waits for finalizers three times.
        /// </summary>
        public const int GarbageCollectionsCountForFullCleanup = 3;
        /// <summary>
        /// Value passed to the delay service before the single mild collection.
        /// </summary>
        public const int DelayBeforeGarbageCollectionForMildMemoryCleanup = 7000;

        private readonly IDroidMemoryUIThreadEventsSource _uiThreadEventsSource;
        private readonly IGarbageCollectionService _garbageCollectionService;
        private readonly IDelayService _delayService;
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidMemoryCleanupUIThreadService));

        public DroidMemoryCleanupUIThreadService(IDroidMemoryUIThreadEventsSource uiThreadEventsSource,
            IGarbageCollectionService garbageCollectionService,
            IDelayService delayService,
            ITaskFactory taskFactory,
            ITaskSchedulersProvider taskSchedulersProvider
        )
        {
            _uiThreadEventsSource = uiThreadEventsSource;
            _garbageCollectionService = garbageCollectionService;
            _delayService = delayService;
            _taskFactory = taskFactory;
            _taskSchedulersProvider = taskSchedulersProvider;

            _uiThreadEventsSource.MildMemoryCleanupRequired += OnMildMemoryCleanupRequired;
            _uiThreadEventsSource.FullMemoryCleanupRequired += OnFullMemoryCleanupRequired;
        }

        private void OnMildMemoryCleanupRequired()
        {
            // Both handlers check that they run on the UI thread, and the collection work itself
            // is started on the thread pool scheduler so it does not run on the UI thread.
            ThreadAssert.IsUI();
            _taskFactory.StartNew(MildMemoryCleanup, _taskSchedulersProvider.ThreadPool);
        }

        private void OnFullMemoryCleanupRequired()
        {
            ThreadAssert.IsUI();
            _taskFactory.StartNew(FullMemoryCleanup, _taskSchedulersProvider.ThreadPool);
        }

        private async void MildMemoryCleanup()
        {
            _logger.Info("Memory cleanup required mild");
            // Each request waits on its own delay, so several mild requests inside the window each
            // lead to a separate collection once their delay ends.
            await _delayService.Delay(DelayBeforeGarbageCollectionForMildMemoryCleanup);
            _logger.Info("Delay cleanup required mild");
            _garbageCollectionService.CollectGarbage();
        }

        private void FullMemoryCleanup()
        {
            _logger.Info("Memory full cleanup start");
            for (var i = 0; i < GarbageCollectionsCountForFullCleanup; i++)
            {
                _garbageCollectionService.CollectGarbage();
                // Waiting for finalizers after each collection lets the next round reclaim objects
                // that finalizers have released.
                _garbageCollectionService.WaitForPendingFinalizers();
            }
            _logger.Info("Memory full cleanup end");
        }

        public void Dispose()
        {
            _uiThreadEventsSource.MildMemoryCleanupRequired -= OnMildMemoryCleanupRequired;
            _uiThreadEventsSource.FullMemoryCleanupRequired -= OnFullMemoryCleanupRequired;
        }
    }
}
