/*
 * Footer entry of the period sheet: clicking it opens the period selector and closes the sheet.
 * The colors view model arrives through the constructor and is not disposed here; Dispose releases
 * only the click command and reports a second call through DevFailStaticService.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    [Export(InstanceKind.PerDependency, typeof(IChartFramePeriodFooterViewModel))]
    public sealed class ChartFramePeriodFooterViewModel : Base.ViewModel, IChartFramePeriodFooterViewModel
    {
        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
        public INavigationCommand ClickCommand { get; }

        private readonly INavigationService _navigationService;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        /// <summary>
        /// Lets Dispose detect a repeated call.
        /// </summary>
        private bool _isDisposed;

        public ChartFramePeriodFooterViewModel(
            IThreadSafeChartContext threadSafeChartContext,
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _navigationService = navigationService;

            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            ClickCommand = navigationCommandFactory.Create(OnNavigationCommandClick);
        }

        private void OnNavigationCommandClick()
        {
            // The selector is pushed with no parameter, and the sheet is closed after the push.
            _navigationService.Push(typeof(Settings.Period.PeriodSelectorTabbedViewModel), null);
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);
        }

        public void Dispose()
        {
            // Only reports the repeated call and does not return, so ClickCommand.Dispose still
            // runs again afterwards.
            if (_isDisposed)
                DevFailStaticService.FailIfNeeded("double dispose is prohibited for this item");

            _isDisposed = true;

            ClickCommand.Dispose();
        }
    }
}
