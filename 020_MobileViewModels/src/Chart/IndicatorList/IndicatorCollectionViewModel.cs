/*
 * Page view model for a chart's indicator list. It turns the main-thread indicator settings
 * collection into item view models and wraps them in an expandable adapter that is exposed on the
 * UI thread. It also offers an action button that opens the add-indicator page. The symbol name
 * arrives through the InitializeAsync parameters and is forwarded to that page, and the limit
 * service can stop navigation by showing a warning instead.
 */
using System.Threading.Tasks;
using Common.ViewModels.Collections;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    /// <summary>
    /// A new instance is created for each dependency that asks for it, so no list state is shared
    /// between pages.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IndicatorCollectionViewModel))]
    public sealed class IndicatorCollectionViewModel : PageViewModel<IndicatorCollectionViewModelParameters>, IIndicatorCollectionViewModel
    {
        private readonly IIndicatorLimitService _indicatorLimitService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Assigned only in InitializeAsync, so it stays null until initialization has run.
        /// </summary>
        private string _symbolName;

        public IndicatorCollectionViewModel(
            IFactory<IMainThreadIndicatorSettings, IIndicatorItemViewModel> indicatorViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            IMainThreadChartSettingsService mainThreadChartSettingsService,
            INavigationService navigationService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IIndicatorLimitService indicatorLimitService) : base(mainThreadDispatcher, privateCancellationTokenFactory)
        {
            _navigationService = navigationService;
            _indicatorLimitService = indicatorLimitService;
            // Each settings entry is mapped to an item view model through the factory's Create
            // method, which is passed in as the item projection.
            var viewModelCollection = viewModelCollectionFactory.Create<IMainThreadIndicatorSettings, IIndicatorItemViewModel>(mainThreadChartSettingsService.Indicators, indicatorViewModelFactory.Create);
            var expandableAdapter = expandableCollectionAdapterFactory.Create<object>(viewModelCollection);
            Indicators = expandableAdapter.AsUIThreadCollection();
            // The async relay command makes the button run AddIndicator, including its awaits for
            // initialization and for the limit warning.
            ActionButtonCommand = new ActionButtonCommand(new AsyncMobileRelayCommand(AddIndicator), ActionButtonType.AddIndicator);
        }

        public IExpandableCollectionAdapter Indicators { get; }

        public override string Title => MobileStrings.Indicators;

        public override string AnalyticScreenId => "IndicatorList";

        public ActionButtonCommand ActionButtonCommand { get; }

        private async Task AddIndicator()
        {
            // Awaiting Initialization first means _symbolName has been read from the parameters
            // before it is put into the navigation parameters.
            await Initialization;
            // When no more indicators may be added, the warning is awaited and navigation is
            // skipped entirely.
            if (!_indicatorLimitService.CanAddOneMoreIndicator())
            {
                await _indicatorLimitService.ShowWarning();
                return;
            }
            var parameters = new AddIndicatorViewModelParameters()
            {
                 SymbolName = _symbolName
            };
            _navigationService.Push(typeof(AddIndicatorViewModel), parameters);
        }

        protected override async Task InitializeAsync(IndicatorCollectionViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            // The base initialization is awaited before the symbol name is stored.
            await base.InitializeAsync(parameters, cancellationToken);
            _symbolName = parameters.SymbolName;
        }

        /// <summary>
        /// The command and the adapter are released before base.Dispose runs.
        /// </summary>
        public override void Dispose()
        {
            ActionButtonCommand.Dispose();
            Indicators.Dispose();
            base.Dispose();
        }
    }

    public class IndicatorCollectionViewModelParameters
    {
        public string SymbolName { get; set; }
    }
}
