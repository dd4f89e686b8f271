/*
 * Creates disposable value sources from a crosshair model: a nullable price, which needs a panel
 * context, and a nullable date-time, which needs a chart context.
 */
using Common.Domain.ValueSources;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Context;
using System;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public interface ICrosshairValueSourceFactory
    {
        IDisposableValueSource<double?> CreatePriceValueSource(ICrosshairModel crosshairModel, IPanelContext panelContext);
        IDisposableValueSource<DateTime?> CreateDateTimeValueSource(ICrosshairModel crosshairModel, IChartContext chartContext);
    }
}
