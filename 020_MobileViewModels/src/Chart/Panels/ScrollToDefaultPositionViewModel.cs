/*
 * Tells the view where the chart's default start position lies relative to the visible bars, and
 * offers a command that scrolls to the rightmost position and refits the price scale. Refresh
 * recalculates the kind from the viewport and the dark-theme chart option. It runs once in the
 * constructor and again on every viewport move, resize or chart option change. Dispose undoes
 * those three subscriptions and releases the command and the scroll service.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Panels
{
    [Export(InstanceKind.PerDependency, typeof(IScrollToDefaultPositionViewModel))]
    public class ScrollToDefaultPositionViewModel : ViewModel, IScrollToDefaultPositionViewModel
    {
        private readonly IPanelViewModel _panelViewModel;
        private readonly IScrollToTheRightestPositionService _scrollToTheRightestPositionService;
        private readonly IViewPort _viewPort;
        private ScrollToDefaultPositionKind _scrollToDefaultPositionKind;

        public ScrollToDefaultPositionViewModel(
            IPanelViewModel panelViewModel,
            IFactory<IPanelViewModel, IScrollToTheRightestPositionService> scrollToTheRightestPositionServiceFactory)
        {
            _panelViewModel = panelViewModel;
            _viewPort = panelViewModel.ChartContext.ViewPort;
            _scrollToTheRightestPositionService = scrollToTheRightestPositionServiceFactory.Create(panelViewModel);


            // After scrolling, the command refits the panel's price scale to the newly shown
            // range.
            ScrollToTheEndCommand = new UIThreadRelayCommand(
                () =>
                {
                    _scrollToTheRightestPositionService.ScrollToTheRightestPosition();
                    panelViewModel.ScaleToFit();
                });

            _viewPort.Changed += Refresh;
            _viewPort.SizeChanged += Refresh;
            _panelViewModel.ChartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInUiThread += Refresh;
            // The initial call makes the kind correct before any event arrives.
            Refresh();
        }

        /// <summary>
        /// Changes only through Refresh, and the setter raises PropertyChanged only when the value
        /// actually differs.
        /// </summary>
        public ScrollToDefaultPositionKind ScrollToDefaultPositionKind
        {
            get => _scrollToDefaultPositionKind;
            private set
            {
                if (_scrollToDefaultPositionKind == value)
                {
                    return;
                }

                _scrollToDefaultPositionKind = value;
                RaisePropertyChanged();
            }
        }

        public IMobileCommand ScrollToTheEndCommand { get; }

        /// <summary>
        /// Lets the viewport events, which pass the changed fields, share the parameterless
        /// Refresh.
        /// </summary>
        private void Refresh(ViewPortFields _)
        {
            Refresh();
        }

        /// <summary>
        /// Example with visible indices 100 to 150: a default start of 80 gives FromPast, 160 gives
        /// FromFuture, and 100, 120 or 150 give InsideVisibleArea. The dark-theme flag only picks
        /// the Dark or Light variant of the two outside kinds.
        /// </summary>
        private void Refresh()
        {
            var defaultStartIndex = _viewPort.DefaultStartIndex;
            var isDarkTheme = _panelViewModel.ChartContext.ThreadSafeChartContext.ChartOptionContext.UiThreadValue.HasFlag(
                ChartOption.DarkThemeForFullScreenChart);
            if (defaultStartIndex < _viewPort.XCoordinate.Index)
            {
                ScrollToDefaultPositionKind = isDarkTheme
                    ? ScrollToDefaultPositionKind.FromPastDark
                    : ScrollToDefaultPositionKind.FromPastLight;
            }
            else
            {
                if (defaultStartIndex > _viewPort.MaxVisibleIndex)
                {
                    ScrollToDefaultPositionKind = isDarkTheme
                        ? ScrollToDefaultPositionKind.FromFutureDark
                        : ScrollToDefaultPositionKind.FromFutureLight;
                }
                else
                {
                    ScrollToDefaultPositionKind = ScrollToDefaultPositionKind.InsideVisibleArea;
                }
            }
        }
        public void Dispose()
        {
            _viewPort.Changed -= Refresh;
            _viewPort.SizeChanged -= Refresh;
            _panelViewModel.ChartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInUiThread -= Refresh;
            ScrollToTheEndCommand.Dispose();
            // The scroll service is disposed only when its implementation supports disposal.
            _scrollToTheRightestPositionService.DisposeIfDisposable();
        }
    }
}
