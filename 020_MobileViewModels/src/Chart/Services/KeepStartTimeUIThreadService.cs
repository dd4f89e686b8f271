/*
 * Keeps the chart showing the same leftmost bar after the data behind the indexes changes.
 * RememberStartTimeIfNeeded stores the open time of the bar at the viewport's left edge. A later
 * TryToRestoreStartTime maps that time back to an index and moves the panel there. A time is
 * stored rather than an index because the restore looks the bar up again by time. Every member
 * asserts that it runs on the UI thread.
 */
using System;
using Common.Domain.TrendBars.ExtrapolationBars;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IKeepStartTimeUIThreadService))]
    public class KeepStartTimeUIThreadService : IKeepStartTimeUIThreadService
    {
        private readonly IDateTimeCalculationService _dateTimeCalculationService;
        private readonly IPanelViewModel _panelViewModel;
        private readonly IUIThreadReadOnlyDataManager _uiThreadDataManager;
        private readonly IViewPort _viewPort;
        private DateTime? _rememberedStartDateTimeKey;

        public KeepStartTimeUIThreadService(IPanelViewModel panelViewModel)
        {
            ThreadAssert.IsUI();

            _panelViewModel = panelViewModel;
            var chartContext = _panelViewModel.ChartContext;
            _viewPort = chartContext.ViewPort;
            _uiThreadDataManager = chartContext.UIThreadDataManager;
            _dateTimeCalculationService = chartContext.DateTimeCalculationService;
        }

        public void RememberStartTimeIfNeeded()
        {
            ThreadAssert.IsUI();

            // Nothing is stored when there are no records or the view is at the rightmost
            // position, so a later restore returns false and leaves the position alone.
            if (_uiThreadDataManager.RecordCount == 0 || _viewPort.AtTheRightestPosition)
            {
                return;
            }

            var rememberedIndex = _viewPort.XCoordinate.Index;
            _rememberedStartDateTimeKey = _dateTimeCalculationService.GetInterpolatedOpenTime(rememberedIndex);
        }

        public bool TryToRestoreStartTime()
        {
            ThreadAssert.IsUI();

            var rememberedStartDateTimeKey = _rememberedStartDateTimeKey;
            // The key is cleared before it is used, so each remembered time can be restored at
            // most once.
            _rememberedStartDateTimeKey = null;

            if (rememberedStartDateTimeKey == null)
            {
                return false;
            }

            var newIndex = _dateTimeCalculationService.GetIndexByInterpolatedOpenTime(rememberedStartDateTimeKey.Value);
            // Null when the stored time no longer maps to an index, in which case the position is
            // not changed.
            if (newIndex == null)
            {
                return false;
            }

            // An offset of 0 pixels puts the remembered bar exactly at the left edge.
            var xCoordinate = new ChartXCoordinate(newIndex.Value, offsetPixels: 0);
            _panelViewModel.ChangePosition(xCoordinate, CoercionMode.Default);

            return true;
        }
    }
}
