/*
 * Gives UI-thread code the color configuration that matches the chart's current theme. It creates
 * its own theme provider from the chart context's size through the factory and forwards Changed
 * subscriptions straight to it. Configuration is looked up on every read, not stored, so it
 * matches the theme at the moment of access.
 */
using System;
using Common.Domain.TestInstrumentation;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Colors
{
    [Export(InstanceKind.PerDependency, typeof(IColorConfigurationForCurrentThemeUIThreadProvider))]
    public class ColorConfigurationForCurrentThemeUIThreadProvider : MemoryTrackingObject, IColorConfigurationForCurrentThemeUIThreadProvider
    {
        private readonly IChartThemeForUIThreadProvider _chartThemeForUIThreadProvider;
        private readonly IColorConfigurationProvider _colorConfigurationProvider;

        public ColorConfigurationForCurrentThemeUIThreadProvider(IChartContext chartContext,
            IFactory<ChartSize, IChartThemeForUIThreadProvider> chartThemeForUIThreadProviderFactory,
            IColorConfigurationProvider colorConfigurationProvider)
        {
            ThreadAssert.IsUI();
            _colorConfigurationProvider = colorConfigurationProvider;
            _chartThemeForUIThreadProvider = chartThemeForUIThreadProviderFactory.Create(chartContext.ChartSize);
        }

        public event Action Changed
        {
            // Handlers attach to the inner provider and fire exactly when the chart theme changes;
            // a handler added twice must be removed twice.
            add { _chartThemeForUIThreadProvider.Changed += value; }
            remove { _chartThemeForUIThreadProvider.Changed -= value; }
        }

        public IChartColorConfiguration Configuration
        {
            get
            {
                ThreadAssert.IsUI();
                return _colorConfigurationProvider.GetConfiguration(_chartThemeForUIThreadProvider.Theme);
            }
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();
            // This instance created the theme provider, so disposing it here detaches that
            // provider from the application theme.
            _chartThemeForUIThreadProvider.Dispose();
        }
    }
}
