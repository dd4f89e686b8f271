/*
 * Builds the per-crosshair price and date-time value sources. Each call returns a new source
 * subscribed to the given model's Updated event, and the caller must dispose it to detach. It is
 * exported without the Chart key the other crosshair services use.
 */
using System;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    [Export(InstanceKind.Single, typeof(ICrosshairValueSourceFactory))]
    public class CrosshairValueSourceFactory : ICrosshairValueSourceFactory
    {
        public IDisposableValueSource<double?> CreatePriceValueSource(ICrosshairModel crosshairModel, IPanelContext panelContext) =>
            new CrosshairPriceValueSource(crosshairModel, panelContext);

        public IDisposableValueSource<DateTime?> CreateDateTimeValueSource(ICrosshairModel crosshairModel, IChartContext chartContext) =>
            new CrosshairDateTimeValueSource(crosshairModel, chartContext);
    }
}
