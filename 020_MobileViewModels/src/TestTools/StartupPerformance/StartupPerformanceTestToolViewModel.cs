/*
 * Tabbed test-tool screen that shows the startup performance log split into per-category tabs.
 * InitializeAsync waits for the log service, creates five event tabs sorted by total elapsed time
 * with the full-log tab appended last, initializes them, registers them, adds them to the page,
 * runs base initialization and selects the first tab. TabKindToViewModelTypeDictionary links tab
 * kinds to view model interfaces so the selected tab can be found from a view model's runtime
 * type. Dispose releases the tabs it created before the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    /// <summary>
    /// PerDependency, so each opening of the screen builds its own set of tab view models and
    /// disposes them with itself.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(StartupPerformanceTestToolViewModel))]
    public class StartupPerformanceTestToolViewModel : TabbedPageViewModel<
        TabbedViewModelInitParameters<StartupPerformanceTabs>,
        StartupPerformanceTabs>, IStartupPerformanceTestToolViewModel
    {
        #region Fields

        /// <summary>
        /// Tabs are registered here in InitializeAsync and unregistered and disposed through it in
        /// Dispose.
        /// </summary>
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IFactory<IStartupPerformanceTestToolBootstrapEventsTabViewModel>
            _bootstrapEventsTabViewModelFactory;
        private readonly IFactory<IStartupPerformanceTestToolContainerEventsTabViewModel>
            _containerEventsTabViewModelFactory;
        private readonly IFactory<IStartupPerformanceTestToolCriticalEventsTabViewModel>
            _criticalEventsTabViewModelFactory;
        private readonly IFactory<IStartupPerformanceTestToolFullLogTabViewModel>
            _fullLogTabViewModelFactory;
        private readonly IFactory<IStartupPerformanceTestToolHotspotEventsTabViewModel>
            _hotspotEventsTabViewModelFactory;
        private readonly IStartupPerformanceLogService _startupPerformanceLogService;

        private readonly IFactory<IStartupPerformanceTestToolUIEventsTabViewModel>
            _uiEventsTabViewModelFactory;

        /// <summary>
        /// Null until InitializeAsync assigns it; its order is the order in which tabs are added to
        /// the page.
        /// </summary>
        private ITabViewModel[] _allTabViewModels;

        #endregion

        #region Constructor

        public StartupPerformanceTestToolViewModel(
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IStartupPerformanceLogService startupPerformanceLogService,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            IScreenAnalyticService screenAnalyticService,
            IFactory<IStartupPerformanceTestToolCriticalEventsTabViewModel> criticalEventsTabViewModelFactory,
            IFactory<IStartupPerformanceTestToolContainerEventsTabViewModel> containerEventsTabViewModelFactory,
            IFactory<IStartupPerformanceTestToolUIEventsTabViewModel> uiEventsTabViewModelFactory,
            IFactory<IStartupPerformanceTestToolHotspotEventsTabViewModel> hotspotEventsTabViewModelFactory,
            IFactory<IStartupPerformanceTestToolBootstrapEventsTabViewModel> bootstrapEventsTabViewModelFactory,
            IFactory<IStartupPerformanceTestToolFullLogTabViewModel> fullLogTabViewModelFactory,
            IActiveTabViewModelRegistry activeTabViewModelRegistry)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory,
                tutorialAvailabilityValueSource, screenAnalyticService)
        {
            _startupPerformanceLogService = startupPerformanceLogService;
            _criticalEventsTabViewModelFactory = criticalEventsTabViewModelFactory;
            _containerEventsTabViewModelFactory = containerEventsTabViewModelFactory;
            _uiEventsTabViewModelFactory = uiEventsTabViewModelFactory;
            _hotspotEventsTabViewModelFactory = hotspotEventsTabViewModelFactory;
            _bootstrapEventsTabViewModelFactory = bootstrapEventsTabViewModelFactory;
            _fullLogTabViewModelFactory = fullLogTabViewModelFactory;
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            // Each tab kind maps to the interface its view model implements; InitializeAsync
            // searches these values with IsAssignableFrom, so any tab view model created there
            // needs a matching entry or First throws.
            TabKindToViewModelTypeDictionary = new Dictionary<StartupPerformanceTabs, Type>
            {
                [StartupPerformanceTabs.FullLog] = typeof(IStartupPerformanceTestToolFullLogTabViewModel),
                [StartupPerformanceTabs.CriticalEvents] = typeof(IStartupPerformanceTestToolCriticalEventsTabViewModel),
                [StartupPerformanceTabs.ContainerEvents] =
                    typeof(IStartupPerformanceTestToolContainerEventsTabViewModel),
                [StartupPerformanceTabs.Hotspots] = typeof(IStartupPerformanceTestToolHotspotEventsTabViewModel),
                [StartupPerformanceTabs.UIEvents] = typeof(IStartupPerformanceTestToolUIEventsTabViewModel),
                [StartupPerformanceTabs.BootstrapEvents] = typeof(IStartupPerformanceTestToolBootstrapEventsTabViewModel)
            };
        }

        #endregion

        #region ITabbedPageViewModel impl

        protected override Dictionary<StartupPerformanceTabs, Type> TabKindToViewModelTypeDictionary { get; }

        #endregion

        #region IScreenViewModel impl

        public override string AnalyticScreenId => nameof(StartupPerformanceTestToolViewModel);

        #endregion

        #region Properties

        #region ITitleProvider impl

        public override string Title => "Startup Performance";

        #endregion

        #endregion

        #region Methods

        #region ITabbedViewModel impl

        protected override async Task InitializeAsync(
            TabbedViewModelInitParameters<StartupPerformanceTabs> parameters,
            IPublicCancellationToken cancellationToken)
        {
            // Waits for the log before any tab is created, because each tab constructor reads its
            // event list or the full report from the log service.
            await _startupPerformanceLogService.ReadyAsync(cancellationToken);

            // Sorting by TotalElapsedSeconds descending puts the slowest category first; for
            // example totals of Critical 1.2, Container 3.5 and UI 0.8 order as Container,
            // Critical, UI. The full-log tab is concatenated after the sort, so it is always last.
            _allTabViewModels =
                new IStartupPerformanceTestToolTabViewModel[]
                    {
                        _criticalEventsTabViewModelFactory.Create(),
                        _containerEventsTabViewModelFactory.Create(),
                        _bootstrapEventsTabViewModelFactory.Create(),
                        _uiEventsTabViewModelFactory.Create(),
                        _hotspotEventsTabViewModelFactory.Create()
                    }.OrderByDescending(model => model.TotalElapsedSeconds).Cast<ITabViewModel>()
                    .Concat(
                        new IStartupPerformanceTestToolFullLogTabViewModel[] { _fullLogTabViewModelFactory.Create() })
                    .ToArray();

            // Each tab is awaited before the next one starts initializing.
            foreach (var tabViewModel in _allTabViewModels)
            {
                await tabViewModel.Initialize();
            }

            // Index 0 is always the event tab with the largest total, since the five sorted tabs
            // precede the full log.
            var firstViewModelType = _allTabViewModels[0].GetType();

            _activeTabViewModelRegistry.RegisterAll(_allTabViewModels);

            AddTabs(_allTabViewModels);

            // Base initialization runs after AddTabs, so the tab set is complete when it runs, and
            // the selection below happens only afterwards.
            await base.InitializeAsync(parameters, cancellationToken);

            // Finds the kind whose interface the first tab implements; if the hotspot tab is
            // slowest, its runtime type matches
            // IStartupPerformanceTestToolHotspotEventsTabViewModel and Hotspots is selected.
            var firstTab = TabKindToViewModelTypeDictionary.First(pair => pair.Value.IsAssignableFrom(firstViewModelType)).Key;
            SetSelectedTab(firstTab);
        }

        #endregion

        #region IDisposable impl

        public override void Dispose()
        {
            // Null when InitializeAsync never reached the assignment, for example when cancelled
            // while waiting for the log service.
            if (_allTabViewModels != null)
            {
                _activeTabViewModelRegistry.UnregisterAndDisposeAll(_allTabViewModels);
            }
            // Base disposal runs only after the tabs have been unregistered and disposed.
            base.Dispose();
        }

        #endregion

        #endregion
    }
}
