/*
 * Keeps a panel scrolled to the newest data when it was already showing it, and keeps the start
 * time when history is reloaded. Before historical data changes, the keep-start-time service
 * remembers the start time. After all series change, the service restores it, or the chart scrolls
 * to the rightmost position when restoring fails. View port and size changes scroll right only if
 * the chart was at the rightmost position before the change. The handlers subscribed in the
 * constructor stay attached until Dispose.
 */
using Common.Domain.TestInstrumentation;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart.Controllers
{
    [Export(InstanceKind.PerDependency, "Chart", typeof (IAutoScrollController))]
    public class AutoScrollController : IAutoScrollController
    {
        private readonly IPanelViewModel _panelViewModel;
        private readonly IKeepStartTimeUIThreadService _keepStartTimeUIThreadService;
        private readonly IUIThreadReadOnlyDataManager _uiThreadDataManager;
        private readonly IViewPort _viewPort;
        private readonly IChartContext _chartContext;
        private readonly IScrollToTheRightestPositionService _scrollToTheRightestPositionService;

        /// <summary>
        /// Starts true, so the first record-count or size change scrolls to the right edge when the
        /// chart mode allows interaction.
        /// </summary>
        private bool _wasAtTheRightestPosition = true;

        public AutoScrollController(
            IPanelViewModel panelViewModel,
            IChartContext chartContext,
            IFactory<IPanelViewModel, IKeepStartTimeUIThreadService> keepStartTimeServiceFactory,
            IFactory<IPanelViewModel, IScrollToTheRightestPositionService> scrollToTheRightestPositionServiceFactory)
        {
            _panelViewModel = panelViewModel;
            _chartContext = chartContext;
            _uiThreadDataManager = chartContext.UIThreadDataManager;
            _viewPort = chartContext.ViewPort;
            _viewPort.Changed += OnViewPortChanged;
            _panelViewModel.SizeProvider.SizeChanged += OnSizeChanged;
            _uiThreadDataManager.AllDataSeriesChanged += OnAllDataSeriesChanged;
            _uiThreadDataManager.BeforeHistoricalDataChanged += OnBeforeHistoricalDataChanged;
            _keepStartTimeUIThreadService = keepStartTimeServiceFactory.Create(panelViewModel);
            _scrollToTheRightestPositionService = scrollToTheRightestPositionServiceFactory.Create(panelViewModel);
        }

        private void OnBeforeHistoricalDataChanged()
        {
            _keepStartTimeUIThreadService.RememberStartTimeIfNeeded();
        }

        private void OnAllDataSeriesChanged()
        {
            // Restoring the remembered start time takes priority; scrolling right is the fallback
            // when it reports failure.
            if (!_keepStartTimeUIThreadService.TryToRestoreStartTime())
            {
                _scrollToTheRightestPositionService.ScrollToTheRightestPosition();
            }
        }

        private void OnViewPortChanged(ViewPortFields changedFields)
        {
            using (SystemTrace.Measure())
            {
                // A change that carries both the visible record count and the rightmost flag is
                // treated as an orientation change made at the right edge, and it scrolls right
                // unconditionally.
                if (WasOrientationChangedAtTheRightestPosition(changedFields))
                {
                    _scrollToTheRightestPositionService.ScrollToTheRightestPosition();
                }

                // New records are followed only when the chart was at the right edge before this
                // change, which ScrollToTheRightestPositionIfNeeded checks.
                if (changedFields.HasFlag(ViewPortFields.RecordCount))
                {
                    ScrollToTheRightestPositionIfNeeded();
                }

                // Updated last, so the checks above still see the state from before this change;
                // moving it earlier would make them test the new position.
                _wasAtTheRightestPosition = _viewPort.AtTheRightestPosition;
            }
        }

        private static bool WasOrientationChangedAtTheRightestPosition(ViewPortFields changedFields)
        {
            return changedFields.HasFlag(ViewPortFields.VisibleRecordCount) &&
                   changedFields.HasFlag(ViewPortFields.AtTheRightestPosition);
        }

        private void OnSizeChanged()
        {
            ScrollToTheRightestPositionIfNeeded();
        }

        private void ScrollToTheRightestPositionIfNeeded()
        {
            // Both conditions are required: a chart that was scrolled away from the right edge, or
            // one in a mode that disallows interaction, stays where it is.
            if (_wasAtTheRightestPosition && _chartContext.Mode.Value.IsInteractionAllowed())
            {
                _scrollToTheRightestPositionService.ScrollToTheRightestPosition();
            }
        }

        #region Dispose

        public void Dispose()
        {
            _viewPort.Changed -= OnViewPortChanged;
            _panelViewModel.SizeProvider.SizeChanged -= OnSizeChanged;
            _uiThreadDataManager.AllDataSeriesChanged -= OnAllDataSeriesChanged;
            _uiThreadDataManager.BeforeHistoricalDataChanged -= OnBeforeHistoricalDataChanged;
        }

        #endregion
    }
}
