/*
 * Navigation service for the main thread. It pushes items built by the factory onto the
 * main-thread back stack, and closes items by disposing them and then deleting them. Every entry
 * point asserts the main thread and raises the before-navigate notification before changing the
 * stack. Pushing a type that does not opt into circular navigation first closes an existing item
 * of that type. `SetBackStackInternal` keeps the longest leading run of current items that match
 * the configuration and can be reinitialized, closes the rest, and pushes the remaining
 * configuration entries. When a close leaves the stack empty, killing the application is queued on
 * the UI thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.Application;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels;
using Mobile.ViewModels.Navigation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.ViewModels.Navigation
{
    public sealed class DroidNavigationService : NavigationServiceBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidNavigationService));
        private readonly IBackStackItemFactory _backStackItemFactory;
        private readonly IKillApplicationService _killApplicationService;
        private readonly IMainThreadBackStack _mainThreadBackStack;
        private readonly IThreadZoneAwareInitializationService _threadZoneAwareInitializationService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public DroidNavigationService(
            IMainThreadBackStack mainThreadBackStack,
            IBackStackItemFactory backStackItemFactory,
            IThreadZoneAwareInitializationService threadZoneAwareInitializationService,
            IKillApplicationService killApplicationService,
            IUIThreadDispatcher uiThreadDispatcher,
            INavigationState navigationState, 
            ICurrentAppService currentAppService, 
            IBuildConfiguration buildConfiguration) : base(navigationState, currentAppService, buildConfiguration)
        {
            _mainThreadBackStack = mainThreadBackStack;
            _backStackItemFactory = backStackItemFactory;
            _threadZoneAwareInitializationService = threadZoneAwareInitializationService;
            _killApplicationService = killApplicationService;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        /// <summary>
        /// The work is synchronous, and the already-completed task only satisfies the async
        /// signature.
        /// </summary>
        protected override Task PushInternal(INavigatableViewModel viewModelInstance)
        {
            ThreadAssert.IsMain();

            var viewModelType = viewModelInstance.GetType();
            // The earlier item of this type is closed before the new one is pushed, so the new
            // item replaces it rather than adding a second copy.
            PreventCircularNavigationIfNeed(viewModelType);

            _logger.Info($"Push {viewModelType.Name} {viewModelInstance.GetHashCode()}");

            RaiseBeforeNavigate();

            var viewModelBackStackItem = _backStackItemFactory.Create(viewModelInstance);
            _mainThreadBackStack.Push(viewModelBackStackItem);

            return Task.FromResult(true);
        }

        protected override Task PushInternal(Type viewModelType, object parameter = null)
        {
            ThreadAssert.IsMain();

            PreventCircularNavigationIfNeed(viewModelType);

            _logger.Info($"Push {viewModelType.Name}");

            RaiseBeforeNavigate();

            var backStackItem = _backStackItemFactory.Create(viewModelType, parameter);

            _mainThreadBackStack.Push(backStackItem);

            return Task.FromResult(true);
        }

        private void PreventCircularNavigationIfNeed(Type viewModelType)
        {
            // Types that implement the marker interface skip the check and may be stacked more
            // than once.
            if (typeof(IViewModelWithAllowedCircularNavigation).IsAssignableFrom(viewModelType))
            {
                return;
            }
            
            // Only the first matching item from the bottom is closed.
            var viewModelWithTheSameType = _mainThreadBackStack.BackStack.FirstOrDefault(item => item.ViewModelType == viewModelType);

            if (viewModelWithTheSameType != null)
            {
                Close(viewModelWithTheSameType);
            }
        }

        protected override void SetBackStackInternal(IBackStackConfiguration backStackConfiguration)
        {
            ThreadAssert.IsMain();

            RaiseBeforeNavigate();

            // `+` binds tighter than `??`, so a null result gives null + 1 = null, and the index
            // becomes 0, meaning everything is rebuilt. A result of 1 gives index 2: items 0 and 1
            // are kept, and the rest are closed and pushed from the configuration.
            var index = ReinitializeIfPossible(_mainThreadBackStack.BackStack, backStackConfiguration.BackStack) + 1 ?? 0;

            // Closing comes before pushing, so the stack holds only the reused prefix when new
            // entries are added.
            CloseStartingFromIndex(index);

            for (var i = index; i < backStackConfiguration.BackStack.Count; i++)
            {
                var configurationItem = backStackConfiguration.BackStack[i];

                Push(configurationItem.ViewModelType, configurationItem.ViewModelParameter);
            }
        }

        protected override void CloseInternal(INavigatableViewModel viewModel)
        {
            ThreadAssert.IsMain();

            _logger.Info($"Close {viewModel.GetType().Name} {viewModel.GetHashCode()}");

            // Items are matched by reference. `SingleOrDefault` throws `InvalidOperationException`
            // if the same instance backs more than one item.
            var backStackItem = _mainThreadBackStack.BackStack.SingleOrDefault(i => i.ViewModel == viewModel);

            if (backStackItem == null)
            {
                _logger.Warn($"There is no {nameof(IBackStackItem)} for {viewModel.GetType().Name} {viewModel.GetHashCode()}");
            }
            else
            {
                Close(backStackItem);
            }

            // This check runs even when no item was found. An empty stack therefore leads to the
            // kill being queued, at Middle priority with no cancellation.
            if (!_mainThreadBackStack.BackStack.Any())
            {
                _uiThreadDispatcher.ExecuteAsync(
                    () => _killApplicationService.KillApplication(),
                    DispatcherPriority.Middle,
                    PublicCancellationToken.None);
            }
        }

        private void Close(IBackStackItem itemToClose)
        {
            ThreadAssert.IsMain();

            RaiseBeforeNavigate();

            // Items are disposed before removal, so collection-change subscribers see the deletion
            // of an already-disposed item.
            itemToClose.Dispose();
            _mainThreadBackStack.Delete(itemToClose);
        }

        /// <summary>
        /// Walks both lists together up to the shorter length. It stops at the first item whose
        /// view model is not created yet, whose type differs, or whose reinitialization fails.
        /// Items that are not `IInitializableViewModel` still count as a match but do not advance
        /// the result. For example, with current [A, B, C] and configuration [A, B, D], where only
        /// A is initializable, the result is 0. B is then closed and recreated, even though it
        /// matched.
        /// </summary>
        private int? ReinitializeIfPossible(IReadOnlyList<IBackStackItem> currentBackStack, IReadOnlyList<IBackStackConfigurationItem> newBackStackConfiguration)
        {
            int? lastInitializedIndex = null;

            for (var i = 0; i < Math.Min(currentBackStack.Count, newBackStackConfiguration.Count); i++)
            {
                var currentBackStackItem = currentBackStack[i];
                var newBackStackConfigurationItem = newBackStackConfiguration[i];

                var currentViewModel = currentBackStackItem.ViewModel;
                // An item without a created view model gives a null type and ends the reusable
                // prefix.
                var currentViewModelType = currentViewModel?.GetType();

                if (currentViewModelType == null || currentViewModelType != newBackStackConfigurationItem.ViewModelType)
                {
                    break;
                }

                if (currentViewModel is IInitializableViewModel initializableViewModel)
                {
                    var viewModelParameter = newBackStackConfigurationItem.ViewModelParameter;
                    var reinitializationSucceed =
                        _threadZoneAwareInitializationService.ReinitializeIfPossible(currentViewModel, viewModelParameter);

                    if (!reinitializationSucceed)
                    {
                        break;
                    }

                    lastInitializedIndex = i;
                }
            }

            return lastInitializedIndex;
        }

        /// <summary>
        /// The items to close are copied from the top down before any are closed, because `Close`
        /// deletes from the same collection. Closing then proceeds from top to bottom.
        /// </summary>
        private void CloseStartingFromIndex(int index)
        {
            var backStackItemsToClose = new List<IBackStackItem>();

            for (var i = _mainThreadBackStack.BackStack.Count - 1; i >= index; i--)
            {
                backStackItemsToClose.Add(_mainThreadBackStack.BackStack[i]);
            }

            foreach (var backStackItemToClose in backStackItemsToClose)
            {
                Close(backStackItemToClose);
            }
        }
    }
}
