/*
 * Keeps fragments in step with a view-model back stack by pairing each back stack item with one
 * fragment in a two-way map. It turns changes in the stack's collection into add, remove and show
 * requests on a fragment manager adapter. Nothing happens unless the stack is initialized and
 * fragment transactions are enabled. When either condition changes, a full synchronization drops
 * stale pairs, adopts fragments the manager already holds, and makes sure the top item is added or
 * shown. After each change an event is raised on the main thread. The constructor must run on the
 * UI thread, and Dispose detaches the handlers it attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Common.Domain.IdMap;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.Infrastructure.Navigation
{
    public class BackStackSynchronizationService : IBackStackSynchronizationService, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BackStackSynchronizationService));

        private readonly IUIBackStackMainThreadEventSource _backStackEventSource;
        private readonly IBackStackFragmentActivator _fragmentActivator;
        private readonly IFragmentManagerAdapter _fragmentManagerAdapter;
        private readonly IFragmentTransactionAvailabilityService _fragmentTransactionAvailabilityService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadBackStack _uiThreadBackStack;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        /// <summary>
        /// Two-way, so a fragment can be traced back to its item as well (GetBackStackItem) as an
        /// item to its fragment.
        /// </summary>
        private readonly TwoWayMap<IBackStackItem, IBackStackFragment> _itemToFragmentMap = new TwoWayMap<IBackStackItem, IBackStackFragment>();

        public BackStackSynchronizationService(IUIThreadBackStack uiThreadBackStack,
                                               IBackStackFragmentActivator fragmentActivator,
                                               IUIThreadDispatcher uiThreadDispatcher,
                                               IMainThreadDispatcher mainThreadDispatcher,
                                               IUIBackStackMainThreadEventSource backStackEventSource,
                                               IFragmentManagerAdapter fragmentManagerAdapter,
                                               IFragmentTransactionAvailabilityService fragmentTransactionAvailabilityService)
        {
            ThreadAssert.IsUI();

            _uiThreadBackStack = uiThreadBackStack;
            _fragmentActivator = fragmentActivator;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _backStackEventSource = backStackEventSource;
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _fragmentTransactionAvailabilityService = fragmentTransactionAvailabilityService;

            // Hooking both events before the first attempt means a stack or availability that is
            // not ready yet still triggers synchronization later.
            _uiThreadBackStack.Initialized += OnUIThreadBackStackInitialized;
            _fragmentTransactionAvailabilityService.Changed += SynchronizeIfReady;

            // Subscribes now only if the stack is already initialized; otherwise
            // OnUIThreadBackStackInitialized subscribes and synchronizes later.
            TryToSubscribeToUIThreadBackStack();
            SynchronizeIfReady();
        }

        private bool IsReady => _uiThreadBackStack.IsInitialized && _fragmentTransactionAvailabilityService.IsEnabled;

        private void OnUIThreadBackStackInitialized()
        {
            TryToSubscribeToUIThreadBackStack();
            SynchronizeIfReady();
        }

        private void TryToSubscribeToUIThreadBackStack()
        {
            if (_uiThreadBackStack.IsInitialized)
            {
                _uiThreadBackStack.BackStack.CollectionChanged += OnViewModelBackStackChanged;
            }
        }

        private void OnViewModelBackStackChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes that arrive while not ready are dropped, and items added then stay unmapped;
            // the later full synchronization adds or shows only the top item.
            if (IsReady == false)
            {
                return;
            }

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Every new item gets its own fragment, even one that is not on top.
                    foreach (IBackStackItem newItem in e.NewItems)
                    {
                        Add(newItem);
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (IBackStackItem oldItem in e.OldItems)
                    {
                        Remove(oldItem);
                    }

                    break;

                case NotifyCollectionChangedAction.Reset:
                    // Reset requests removal of every mapped fragment, clears the map, then runs a
                    // full synchronization.
                    Reset();
                    break;

                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                default:
                    // Replace and Move throw, so the back stack may only change by adds, removes
                    // and resets.
                    throw new NotSupportedException($"{e.Action} is not supported");
            }

            ScheduleRaiseOfBackStackChangedEventInNextDispatcherFrame();
        }


        private void Reset()
        {
            CleanBackStack();
            SynchronizeIfReady();
        }

        /// <summary>
        /// Defers the event through two hops that are not awaited: a low-priority item on the UI
        /// dispatcher, which then queues the event on the main thread.
        /// </summary>
        private void ScheduleRaiseOfBackStackChangedEventInNextDispatcherFrame()
        {
            _uiThreadDispatcher.ExecuteAsync(RaiseAfterUIBackStackChangedEventInMainThread, DispatcherPriority.Low, PublicCancellationToken.None);
        }

        private void RaiseAfterUIBackStackChangedEventInMainThread()
        {
            _mainThreadDispatcher.ExecuteAsync(() => _backStackEventSource.RaiseAfterUIBackStackChanged(), DispatcherPriority.Low, PublicCancellationToken.None);
        }

        private void Remove(IBackStackItem deletedItem)
        {
            // Unknown items only log a warning, for example one that was added while the service
            // was not ready and so never mapped.
            if (_itemToFragmentMap.Contains(deletedItem) == false)
            {
                _logger.Warn("Deleted element was not found: " + deletedItem.FormatForLog());
                return;
            }

            IBackStackFragment deletedFragment = _itemToFragmentMap[deletedItem];

            _logger.Info("Removing fragment " + deletedFragment.FormatForLog());

            _itemToFragmentMap.Remove(deletedItem);
            _fragmentManagerAdapter.RemoveAsync(deletedFragment);

            // After a removal the new top item may have no visible fragment, so it is shown or
            // created.
            AddOrShowTopFragmentIfNeeded();
        }

        private void SynchronizeIfReady()
        {
            if (IsReady == false)
            {
                return;
            }

            _logger.Info("Synchronization started");
            LogFragmentManagerAndMap();

            // The order matters: stale pairs go first, then fragments already in the manager are
            // adopted, and only then is the top checked. This way an adopted fragment is shown
            // instead of a second one being created.
            RemoveObsoleteFragments();
            TryToTakeNewFragmentsFromFragmentManager();
            AddOrShowTopFragmentIfNeeded();
            RaiseAfterUIBackStackChangedEventInMainThread();

            _logger.Info("Synchronization finished");
            _logger.Info("UIThreadBackStack: {0}", _uiThreadBackStack.BackStack.Select(f => "(" + f.FormatForLog() + ")").JoinToString(", "));
            LogFragmentManagerAndMap();
        }

        private void RemoveObsoleteFragments()
        {
            _logger.Info("RemoveObsoleteFragments started");

            // ToArray takes a snapshot, so pairs can be removed from the map inside the loop.
            foreach (KeyValuePair<IBackStackItem, IBackStackFragment> kvp in _itemToFragmentMap.ToArray())
            {
                IBackStackItem backStackItem = kvp.Key;
                IBackStackFragment fragment = kvp.Value;

                // A pair is stale when its fragment has left the manager or its item has left the
                // back stack.
                bool fragmentIsObsolete = _fragmentManagerAdapter.Fragments.Contains(fragment) == false || _uiThreadBackStack.BackStack.Contains(backStackItem) == false;

                if (fragmentIsObsolete)
                {
                    _logger.Info("Removing fragment " + fragment.FormatForLog());

                    _itemToFragmentMap.Remove(backStackItem);
                    _fragmentManagerAdapter.RemoveAsync(fragment);
                }
            }

            _logger.Info("RemoveObsoleteFragments finished");
        }

        private void TryToTakeNewFragmentsFromFragmentManager()
        {
            // Walked from the last fragment to the first; each fragment that carries its item is
            // mapped by assignment, which overwrites any earlier pair for that item.
            foreach (IBackStackFragment fragment in _fragmentManagerAdapter.Fragments.ToArray().Reverse())
            {
                IBackStackItem? backStackItem = fragment.BackStackItem;
                if (backStackItem != null)
                {
                    _itemToFragmentMap[backStackItem] = fragment;
                }
                else if (_fragmentManagerAdapter.Fragments.Count() > 1)
                {
                    _logger.Warn("Removing fragment " + fragment.FormatForLog() + " without backStackItem");
                    _fragmentManagerAdapter.RemoveAsync(fragment);
                }
            }
        }


        private void LogFragmentManagerAndMap()
        {
            _logger.Info("FragmentManager: {0}", _fragmentManagerAdapter.Fragments.Select(f => "(" + f.FormatForLog() + ")").JoinToString(", "));
            _logger.Info("map: {0}", _itemToFragmentMap.Select(kvp => "(" + kvp.Key.FormatForLog() + " -> " + kvp.Value.FormatForLog() + ")").JoinToString(", "));
        }

        private void CleanBackStack()
        {
            _logger.Info("Clean back stack started");

            // Removal is requested for each mapped fragment, and the map is cleared after the loop
            // rather than inside it.
            foreach (IBackStackFragment fragment in _itemToFragmentMap.Values)
            {
                _logger.Info("Removing fragment " + fragment.FormatForLog());
                _fragmentManagerAdapter.RemoveAsync(fragment);
            }

            _itemToFragmentMap.Clear();

            _logger.Info("Clean back stack finished");
        }

        private void AddOrShowTopFragmentIfNeeded()
        {
            // The top of the stack is its last element; an empty stack leaves the fragments
            // untouched.
            IBackStackItem? topBackStackItem = _uiThreadBackStack.BackStack.LastOrDefault();
            if (topBackStackItem == null)
            {
                return;
            }

            // If the adapter's prospective top already maps to this item, nothing is shown or
            // added again.
            if (IsProspectiveTop(topBackStackItem))
            {
                return;
            }

            // A mapped item has its fragment shown; an unmapped one gets a new fragment.
            if (_itemToFragmentMap.TryGetValue(topBackStackItem, out IBackStackFragment? fragment))
            {
                Show(fragment);
            }
            else
            {
                Add(topBackStackItem);
            }
        }

        private bool IsProspectiveTop(IBackStackItem newTopBackStackItem)
        {
            IBackStackFragment? fragment = _fragmentManagerAdapter.ProspectiveTop;
            if (fragment == null)
            {
                return false;
            }

            IBackStackItem? currentTopItem = GetBackStackItem(fragment);

            _logger.Info("newTopBackStackItem: " + newTopBackStackItem.FormatForLog() + ", currentTopItem: (" + currentTopItem.FormatForLog() + ")");

            // Compares references, not Equals; a prospective fragment missing from the map yields
            // null and never matches.
            return ReferenceEquals(currentTopItem, newTopBackStackItem);
        }

        private IBackStackItem? GetBackStackItem(IBackStackFragment fragment)
        {
            // The reverse lookup gives null for fragments the map does not know.
            if (_itemToFragmentMap.Contains(fragment) == false)
            {
                return null;
            }

            return _itemToFragmentMap[fragment];
        }

        private void Show(IBackStackFragment fragment)
        {
            _logger.Info("Show fragment: " + fragment.FormatForLog());

            _fragmentManagerAdapter.ShowAsync(fragment);
        }

        private void Add(IBackStackItem backStackItem)
        {
            // The mapping is recorded before the add is requested, so later lookups find the
            // fragment at once.
            IBackStackFragment fragment = _fragmentActivator.Create(backStackItem);

            _logger.Info("Adding fragment " + fragment.FormatForLog());

            _itemToFragmentMap.Add(backStackItem, fragment);
            _fragmentManagerAdapter.AddAsync(fragment);
        }

        public void Dispose()
        {
            _fragmentTransactionAvailabilityService.Changed -= SynchronizeIfReady;
            _uiThreadBackStack.Initialized -= OnUIThreadBackStackInitialized;

            // The collection handler was attached only when the stack was initialized, so it is
            // detached under the same check.
            if (_uiThreadBackStack.IsInitialized)
            {
                _uiThreadBackStack.BackStack.CollectionChanged -= OnViewModelBackStackChanged;
            }
        }
    }
}
