using Common.Domain.ChartFrames;
using Common.ViewModels.Collections;
using Core.Container;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.Chart
{
    /// <summary>
    /// View model for the dialog listing favorite chart frame periods. It creates one close screen
    /// service bound to itself and gives it to every row, so picking any row closes this dialog.
    /// Rows come from the persisted favorites through a sorted view model collection exposed on the
    /// UI thread. Two navigation commands either close the dialog or close it and open the tabbed
    /// period selector. Dispose releases the collection and both commands.
    /// </summary>
    public sealed class ShowFavoriteChartFramePeriodsDialogFragmentViewModel : TabOrScreenViewModel,
        IShowFavoriteChartFramePeriodsDialogFragmentViewModel
    {
        private readonly ICloseScreenService _closeScreenService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Set once the dialog has been closed to open the period selector, so repeated clicks push
        /// that screen only once.
        /// </summary>
        private bool _isClosed;

        public ShowFavoriteChartFramePeriodsDialogFragmentViewModel(
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            IViewModelCollectionFactory viewModelCollectionFactory, IFactory<ChartFramePeriod, ICloseScreenService,
                IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>
                showFavoriteChartFramePeriodsDialogFragmentItemViewModeFactory,
            IChartFramePeriodItemComparer chartFramePeriodItemComparer, INavigationCommandFactory navigationCommandFactory,
            IFactory<ICloseScreenService> closeScreenServiceFactory, INavigationService navigationService)
        {
            _navigationService = navigationService;
            var chartFramePeriodItems = favoriteChartFramePeriodPersistenceService.Items;

            _closeScreenService = closeScreenServiceFactory.Create();
            // The service is initialized before the rows are created, because each row receives it
            // and may call Close.
            _closeScreenService.Initialize(this);

            // Rows are created by the item factory and ordered by the period comparer.
            var sortedFramePeriods = viewModelCollectionFactory.CreateSorted<ChartFramePeriod, IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>(
                chartFramePeriodItems,
                item => showFavoriteChartFramePeriodsDialogFragmentItemViewModeFactory.Create(item,
                    _closeScreenService),
                chartFramePeriodItemComparer);

            Items = sortedFramePeriods.AsUIThreadCollection();

            NavigateToTabbedPeriodSelector = navigationCommandFactory.Create(NavigateToTabbedPeriodSelectorAndClose);
            CloseCommand = navigationCommandFactory.Create(ExecuteCloseCommand);
        }

        public IMobileCommand CloseCommand { get; }

        public UIThreadCollection<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> Items { get; }

        public string AnalyticScreenId => "ShowFavoriteChartFramePeriodsDialog";

        public IMobileCommand NavigateToTabbedPeriodSelector { get; }

        private void ExecuteCloseCommand()
        {
            _closeScreenService.Close();
        }

        private void NavigateToTabbedPeriodSelectorAndClose()
        {
            // A second execution, for example a double tap, returns here before a second selector
            // screen is pushed.
            if (_isClosed)
            {
                return;
            }

            _isClosed = true;

            // This dialog is closed before the period selector is pushed, so the selector does not
            // open on top of it.
            _closeScreenService.Close();
            _navigationService.Push(typeof(PeriodSelectorTabbedViewModel), null);
        }

        public void Dispose()
        {
            Items.Dispose();
            CloseCommand.Dispose();
            NavigateToTabbedPeriodSelector.Dispose();
        }
    }
}
