/*
 * Main page view model that adds to the shared main page an action bar, a floating action button,
 * a navigation progress indicator and, when test tools are shown, performance and memory monitors.
 * These child view models are created only after the main application signals it is initialized,
 * by an async void start-up routine launched from the constructor. Each child is published through
 * a notifying property. The page also exposes a scroll lock, derived from two tutorial value
 * sources and recalculated whenever either is invalidated. Dispose detaches those handlers and
 * disposes whichever children exist before handing over to the base.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Main.Progress;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.Tutorial;
using MvvmCross.Platform;
using Task = System.Threading.Tasks.Task;

namespace Mobile.Droid.ViewModels.Main
{
    public class DroidMainPageViewModel : MainPageViewModelBase, IDroidMainPageViewModel
    {
        /// <summary>
        /// Factories are kept, not called in the constructor, because the children are built only
        /// after the initialized signal.
        /// </summary>
        private readonly Core.Container.IFactory<IActionBarViewModel> _actionBarViewModelFactory;
        private readonly Core.Container.IFactory<IActionButtonViewModel> _floatingButtonViewModelFactory;
        private readonly Core.Container.IFactory<INavigationProgressViewModel> _navigationProgressViewModelFactory;
        private readonly Core.Container.IFactory<IPerformanceMonitorViewModel> _performanceMonitorViewModelFactory;
        private readonly Core.Container.IFactory<IMemoryMonitorViewModel> _memoryMonitorViewModelFactory;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
        private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;

        /// <summary>
        /// Null until InitializeAsync creates them. The two monitor fields stay null whenever
        /// ShowTestTools is false, so bindings and Dispose must allow for null.
        /// </summary>
        private IActionBarViewModel _actionBarViewModel;
        private IActionButtonViewModel _actionButtonViewModel;
        private INavigationProgressViewModel _navigationProgressViewModel;
        private IPerformanceMonitorViewModel _performanceMonitorViewModel;
        private IMemoryMonitorViewModel _memoryMonitorViewModel;
        /// <summary>
        /// Cached value behind IsScrollLocked. It is created with this object and the property name
        /// and recalculated only by Refresh.
        /// </summary>
        private readonly ICalculatedField<bool> _isScrollLocked;

        public DroidMainPageViewModel(
            IMainApplicationInitializedSignalService mainApplicationInitializedSignalService,
            Core.Container.IFactory<IMenuViewModel> menuViewModelFactory,
            Core.Container.IFactory<INotificationPanelViewModel> notificationPaneViewModelFactory,
            Core.Container.IFactory<IBalanceLineWithChatViewModel> balanceLineViewModelFactory,
            Core.Container.IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            Core.Container.IFactory<IFullScreenProgressViewModel> fullScreenProgressViewModelFactory,
            Core.Container.IFactory<IActionBarViewModel> actionBarViewModelFactory,
            Core.Container.IFactory<IActionButtonViewModel> floatingButtonViewModelFactory,
            Core.Container.IFactory<IBottomMenuViewModel> tabsViewModelFactory,
            Core.Container.IFactory<INavigationProgressViewModel> navigationProgressViewModelFactory,
            Core.Container.IFactory<IPerformanceMonitorViewModel> performanceMonitorViewModelFactory,
            Core.Container.IFactory<IMemoryMonitorViewModel> memoryMonitorViewModelFactory,
            ITutorialViewModelFactory tutorialViewModelFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IShowDevelopmentFeatures showDevelopmentFeatures)
            : base(
                mainApplicationInitializedSignalService,
                menuViewModelFactory,
                notificationPaneViewModelFactory,
                balanceLineViewModelFactory,
                fluidOnBoardingRibbonViewModelFactory,
                fullScreenProgressViewModelFactory,
                tabsViewModelFactory,
                tutorialViewModelFactory,
                privateCancellationTokenFactory)
        {
            _actionBarViewModelFactory = actionBarViewModelFactory;
            _floatingButtonViewModelFactory = floatingButtonViewModelFactory;
            _navigationProgressViewModelFactory = navigationProgressViewModelFactory;
            _performanceMonitorViewModelFactory = performanceMonitorViewModelFactory;
            _memoryMonitorViewModelFactory = memoryMonitorViewModelFactory;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;
            _showDevelopmentFeatures = showDevelopmentFeatures;

            // Locked while the tutorial is available and its current step is not a list-of-symbols
            // state. Available on any other step gives true, available on a list-of-symbols step
            // gives false, and unavailable gives false whatever the step. A null step fails the
            // type test, so it counts as locked when the tutorial is available.
            _isScrollLocked = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsScrollLocked),
                () => _tutorialAvailabilityValueSource.Value
                    && !(_tutorialCurrentStepValueSource.Value is IListOfSymbolsTutorialState));

            // Starts the start-up routine without awaiting it, so the constructor returns before
            // any child view model exists.
            InitializeAsync();

            // Handlers are attached only after the calculated field exists, because both of them
            // refresh it.
            _tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityValueSourceInvalidated;
            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
        }

        /// <summary>
        /// Either tutorial source can change the outcome, so each handler only recalculates the
        /// field.
        /// </summary>
        private void OnTutorialCurrentStepValueSourceInvalidated()
        {
            _isScrollLocked.Refresh();
        }

        private void OnTutorialAvailabilityValueSourceInvalidated()
        {
            _isScrollLocked.Refresh();
        }

        /// <summary>
        /// Assigned once from InitializeAsync through SetProperty, so a view bound before
        /// initialization can learn of the new child.
        /// </summary>
        public INavigationProgressViewModel NavigationProgressViewModel
        {
            get => _navigationProgressViewModel;
            private set => SetProperty(ref _navigationProgressViewModel, value);
        }

        public IActionButtonViewModel ActionButtonViewModel
        {
            get => _actionButtonViewModel;
            private set => SetProperty(ref _actionButtonViewModel, value);
        }

        public IActionBarViewModel ActionBarViewModel
        {
            get => _actionBarViewModel;
            private set => SetProperty(ref _actionBarViewModel, value);
        }

        public IPerformanceMonitorViewModel PerformanceMonitorViewModel
        {
            get => _performanceMonitorViewModel;
            private set => SetProperty(ref _performanceMonitorViewModel, value);
        }

        public IMemoryMonitorViewModel MemoryMonitorViewModel
        {
            get => _memoryMonitorViewModel;
            private set => SetProperty(ref _memoryMonitorViewModel, value);
        }

        /// <summary>
        /// Returns the cached value; it changes only when a tutorial handler refreshes the field.
        /// </summary>
        public bool IsScrollLocked => _isScrollLocked.Value;

        private async void InitializeAsync()
        {
            try
            {
                // Waits for the main application's initialized signal, tied to the page's public
                // cancellation token.
                await MainApplicationInitializedSignalService
                    .Initialized
                    .ContinueInBackgroundWhenCancelled(CancellationToken.PublicToken);
            }
            catch (OperationCanceledException)
            {
                // On cancellation no child is created, so all five properties stay null and
                // Dispose skips them through its null checks.
                return;
            }

            // These three are created for every page that gets past the wait, each assignment
            // raising its own change notification.
            NavigationProgressViewModel = _navigationProgressViewModelFactory.Create();
            ActionButtonViewModel = _floatingButtonViewModelFactory.Create();
            ActionBarViewModel = _actionBarViewModelFactory.Create();

            // Monitors are built only when development features request test tools; otherwise
            // their properties stay null.
            if (_showDevelopmentFeatures.ShowTestTools)
            {
                PerformanceMonitorViewModel = _performanceMonitorViewModelFactory.Create();
                MemoryMonitorViewModel = _memoryMonitorViewModelFactory.Create();
            }
        }

        public override void Dispose()
        {
            // Unsubscribes first, so a late tutorial change cannot refresh the field during
            // teardown.
            _tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityValueSourceInvalidated;
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
            // The null-conditional calls cover children never created, whether because
            // initialization had not finished or because the monitors were off.
            NavigationProgressViewModel?.Dispose();
            ActionButtonViewModel?.Dispose();
            ActionBarViewModel?.Dispose();
            PerformanceMonitorViewModel?.Dispose();
            MemoryMonitorViewModel?.Dispose();
            
            // Base disposal runs last, after this class has released what it created.
            base.Dispose();
        }
    }
}
