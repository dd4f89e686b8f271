/*
 * Exposes the crosshair's date as a UI-thread value. It recalculates whenever the crosshair model
 * raises Updated. It returns null while the model is inactive and otherwise the date of the
 * model's bar index. It does not filter by panel, so every panel sees the same date. Dispose
 * removes the Updated subscription.
 */
using System;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public class CrosshairDateTimeValueSource : ValueSource<DateTime?>, IDisposableValueSource<DateTime?>
    {
        private readonly ICrosshairModel _crosshairModel;
        private readonly IChartContext _chartContext;

        public CrosshairDateTimeValueSource(ICrosshairModel crosshairModel, IChartContext chartContext) : base(ThreadKind.UI)
        {
            _crosshairModel = crosshairModel;
            _chartContext = chartContext;
            _crosshairModel.Updated += Invalidate;
        }

        protected override DateTime? CalculateValue()
        {
            if (!_crosshairModel.IsActive)
                return null;

            var dateTime = _chartContext.DateTimeTransformationCalculator.GetDateTimeByIndex(_crosshairModel.XIndex);

            return dateTime;
        }

        public void Dispose()
        {
            _crosshairModel.Updated -= Invalidate;
        }
    }
}
