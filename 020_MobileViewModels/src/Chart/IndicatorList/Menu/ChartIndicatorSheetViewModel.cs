/*
 * Backs the indicator sheet, which shows recently used indicators and offers Search and Edit
 * commands. Search opens the add-indicator screen and Edit opens the indicator collection screen;
 * both pass the symbol name and first clear the selected sheet. Initialize must be called with the
 * symbol name. The recently used list is then built once, either immediately if the service is
 * already ready or later on IsReadyChanged. After it is built, the list stays sorted with
 * IndicatorMetadataItemComparer and is re-sorted on OrderChanged. The visibility flag is
 * recomputed whenever the service's items change. Dispose removes all three event handlers and
 * disposes the view models this class owns.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    [Export(InstanceKind.PerDependency, typeof(IChartIndicatorSheetViewModel))]
    public sealed class ChartIndicatorSheetViewModel : ViewModel, IChartIndicatorSheetViewModel
    {
        /// <summary>
        /// This flag is true when the service holds at least one item. It is not recomputed
        /// automatically; it is refreshed explicitly after the list is built and on every
        /// Items.Changed.
        /// </summary>
        private readonly ICalculatedField<bool> _isRecentlyUsedIndicatorsVisible;
        private readonly INavigationService _navigationService;
        private readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private readonly IIndicatorSheetItemViewModelFactory _viewModelFactory;
        /// <summary>
        /// Stays null until PrepareRecentlyUsedIndicators succeeds. The null-conditional in the
        /// OrderChanged handler covers order changes that arrive before then.
        /// </summary>
        private ISortedViewModelCollection<IChartRecentlyUsedIndicatorViewModel> _recentlyUsedIndicatorsSorted;
        /// <summary>
        /// Stays empty until Initialize runs. Both the item view models and the navigation
        /// parameters read it, so Initialize has to come first.
        /// </summary>
        private string _symbolName = string.Empty;

        public ChartIndicatorSheetViewModel(
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService,
            IIndicatorSheetItemViewModelFactory viewModelFactory,
            INavigationService navigationService,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<ChartSize, IThreadSafeChartContext, IMainThreadChartColorsViewModel> mainThreadChartColorsViewModelFactory,
            IThreadSafeChartContext threadSafeChartContext)
        {
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
            // This handler is subscribed in the constructor, before the sorted collection exists.
            _recentlyUsedIndicatorsService.OrderChanged += OnRecentlyUsedIndicatorsOrderChanged;
            _viewModelFactory = viewModelFactory;
            _navigationService = navigationService;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _threadSafeChartContext = threadSafeChartContext;

            _isRecentlyUsedIndicatorsVisible = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsRecentlyUsedIndicatorsVisible),
                CalculateIsIndicatorsVisible);

            // One full-screen colors view model is created here and handed to every recently used
            // item. This class owns it and disposes it.
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModelFactory.Create(ChartSize.FullScreen, threadSafeChartContext);

            Search = new MobileRelayCommand(ExecuteSearchCommand);
            Edit = new MobileRelayCommand(ExecuteEditCommand);
        }

        private void OnRecentlyUsedIndicatorsOrderChanged() => _recentlyUsedIndicatorsSorted?.Sort();

        public bool IsRecentlyUsedIndicatorsVisible => _isRecentlyUsedIndicatorsVisible.Value;

        public UIThreadCollection<IChartRecentlyUsedIndicatorViewModel> RecentlyUsedIndicators { get; private set; }

        /// <summary>
        /// Keeps the sorted collection so it can be re-sorted later, and exposes it through a
        /// UI-thread wrapper. PropertyChanged is raised because the property is assigned after
        /// construction.
        /// </summary>
        private void SetRecentlyUsedIndicators(ISortedViewModelCollection<IChartRecentlyUsedIndicatorViewModel> value)
        {
            _recentlyUsedIndicatorsSorted = value;
            RecentlyUsedIndicators = _recentlyUsedIndicatorsSorted.AsUIThreadCollection();
            this.RaisePropertyChanged(nameof(RecentlyUsedIndicators));
        }

        public IMobileCommand Search { get; }

        public IMobileCommand Edit { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public void Initialize(string symbolName)
        {
            _symbolName = symbolName;
            // The handler is subscribed before the first attempt, so a service that becomes ready
            // later still triggers the build.
            _recentlyUsedIndicatorsService.IsReadyChanged += RecentlyUsedIndicatorsServiceReadyChanged;
            PrepareRecentlyUsedIndicators();
        }

        private bool CalculateIsIndicatorsVisible() => _recentlyUsedIndicatorsService.Items.Count > 0;

        private void RecentlyUsedIndicatorsServiceReadyChanged()
        {
            PrepareRecentlyUsedIndicators();
        }

        /// <summary>
        /// Two guards make this method run at most once with effect: it does nothing until the
        /// service is ready, and nothing once the list exists. For example, if IsReadyChanged fires
        /// after Initialize has already built the list, the method returns at the second check.
        /// </summary>
        private void PrepareRecentlyUsedIndicators()
        {
            if (!_recentlyUsedIndicatorsService.IsReady)
            {
                return;
            }

            if (RecentlyUsedIndicators != null)
            {
                return;
            }

            var recentlyUsedIndicatorsRepository = _recentlyUsedIndicatorsService.Items;
            // Each repository item is mapped to a view model that receives the symbol, the chart
            // context and the shared colors view model.
            var recentlyUsedIndicators = _viewModelCollectionFactory.CreateSorted(
                recentlyUsedIndicatorsRepository,
                item => _viewModelFactory.CreateItemViewModel(item, _symbolName, _threadSafeChartContext, MainThreadChartColorsViewModel),
                new IndicatorMetadataItemComparer());

            SetRecentlyUsedIndicators(recentlyUsedIndicators);
            // Item changes are followed only from this point, because the visibility flag is
            // meaningful only once the list exists.
            _recentlyUsedIndicatorsService.Items.Changed += RecentlyUsedIndicatorsChanged;
            // The initial refresh is needed because the repository may already hold items when the
            // list is built.
            _isRecentlyUsedIndicatorsVisible.Refresh();
        }

        private void RecentlyUsedIndicatorsChanged() => _isRecentlyUsedIndicatorsVisible.Refresh();

        private void ExecuteSearchCommand()
        {
            var parameters = new AddIndicatorViewModelParameters
            {
                SymbolName = _symbolName
            };
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);
            _navigationService.Push(typeof(AddIndicatorViewModel), parameters);
        }

        private void ExecuteEditCommand()
        {
            var parameters = new IndicatorCollectionViewModelParameters
            {
                SymbolName = _symbolName
            };
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);
            _navigationService.Push(typeof(IndicatorCollectionViewModel), parameters);
        }

        public void Dispose()
        {
            _recentlyUsedIndicatorsService.IsReadyChanged -= RecentlyUsedIndicatorsServiceReadyChanged;
            _recentlyUsedIndicatorsService.OrderChanged -= OnRecentlyUsedIndicatorsOrderChanged;
            _recentlyUsedIndicatorsService.Items.Changed -= RecentlyUsedIndicatorsChanged;
            // RecentlyUsedIndicators is still null if the service never became ready.
            RecentlyUsedIndicators?.Dispose();
            MainThreadChartColorsViewModel.Dispose();
            Search.Dispose();
            Edit.Dispose();
        }
    }
}
