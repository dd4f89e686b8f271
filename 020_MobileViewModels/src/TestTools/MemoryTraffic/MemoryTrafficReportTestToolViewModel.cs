/*
 * Tabbed test-tool page with two tabs, allocations and unbound view models. The constructor only
 * stores factories and fills the map from tab kind to interface. InitializeAsync creates the tab
 * view models, initializes them, registers them with the active-tab registry and adds them to the
 * page, then selects the first tab. Dispose hands the tabs back to the registry to unregister and
 * dispose, but only if initialization got far enough to create them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    [Export(InstanceKind.PerDependency, typeof(MemoryTrafficReportTestToolViewModel))]
    public class MemoryTrafficReportTestToolViewModel : TabbedPageViewModel<TabbedViewModelInitParameters<MemoryTrafficReportTabs>, MemoryTrafficReportTabs>,
                                                              IMemoryTrafficReportTestToolViewModel
    {
        private readonly IFactory<IMemoryTrafficReportTestToolAllocationsTabViewModel> _allocationsTabViewModelFactory;
        private readonly IFactory<IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel> _unboundViewModelsTabViewModelFactory;
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        /// <summary>
        /// Null until InitializeAsync runs; after that it holds the tabs in display order,
        /// allocations tab first.
        /// </summary>
        private ITabViewModel[] _allTabViewModels;

        public override string Title => "Memory Traffic Report";

        public MemoryTrafficReportTestToolViewModel(
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            IScreenAnalyticService screenAnalyticService,
            IFactory<IMemoryTrafficReportTestToolAllocationsTabViewModel> allocationsTabViewModelFactory,
            IFactory<IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel> unboundViewModelsTabViewModelFactory,
            IActiveTabViewModelRegistry activeTabViewModelRegistry)
            : base(
                mainThreadDispatcher,
                privateCancellationTokenFactory,
                fluidOnBoardingRibbonViewModelFactory,
                tutorialAvailabilityValueSource,
                screenAnalyticService)
        {
            _allocationsTabViewModelFactory = allocationsTabViewModelFactory;
            _unboundViewModelsTabViewModelFactory = unboundViewModelsTabViewModelFactory;
            _activeTabViewModelRegistry = activeTabViewModelRegistry;

            // Each tab kind maps to the interface its view model implements. InitializeAsync uses
            // this map in reverse to find the kind of a concrete tab type.
            TabKindToViewModelTypeDictionary = new Dictionary<MemoryTrafficReportTabs, Type>
            {
                [MemoryTrafficReportTabs.Allocations] = typeof(IMemoryTrafficReportTestToolAllocationsTabViewModel),
                [MemoryTrafficReportTabs.UnboundViewModels] = typeof(IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel),
            };
        }

        protected override Dictionary<MemoryTrafficReportTabs, Type> TabKindToViewModelTypeDictionary { get; }

        protected override async Task InitializeAsync(TabbedViewModelInitParameters<MemoryTrafficReportTabs> parameters, IPublicCancellationToken cancellationToken)
        {
            _allTabViewModels = new ITabViewModel[]
            {
                _allocationsTabViewModelFactory.Create(),
                _unboundViewModelsTabViewModelFactory.Create(),
            };

            // Tabs are initialized one after another, in array order, before any of them is
            // registered or added.
            foreach (var tabViewModel in _allTabViewModels)
                await tabViewModel.Initialize();

            var firstViewModelType = _allTabViewModels[0].GetType();

            _activeTabViewModelRegistry.RegisterAll(_allTabViewModels);

            AddTabs(_allTabViewModels);
            await base.InitializeAsync(parameters, cancellationToken);

            // Finds the first map entry whose interface the first tab's concrete type implements;
            // with the map above that is Allocations. First throws if no entry matches.
            var firstTab = TabKindToViewModelTypeDictionary.First(pair => pair.Value.IsAssignableFrom(firstViewModelType)).Key;

            SetSelectedTab(firstTab);
        }

        public override void Dispose()
        {
            // Covers Dispose running before InitializeAsync, when the array was never created.
            if (_allTabViewModels != null)
                _activeTabViewModelRegistry.UnregisterAndDisposeAll(_allTabViewModels);

            base.Dispose();
        }
    }
}
