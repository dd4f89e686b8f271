/*
 * Creates market-snapshot colour value sources. The single registered factory holds only the
 * colour-provider factory, and it passes that factory to each new source.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Common.Domain.ValueSources;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
    /// <summary>
    /// This is a single instance, so one factory serves every chart.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IMarketSnapshotColorUIThreadValueSourceFactory))]
    public class MarketSnapshotColorUIThreadValueSourceFactory : IMarketSnapshotColorUIThreadValueSourceFactory
    {
        private readonly IFactory<IChartContext, IColorConfigurationForCurrentThemeUIThreadProvider>
            _colorConfigurationForCurrentThemeUIThreadProviderFactory;

        public MarketSnapshotColorUIThreadValueSourceFactory(
            IFactory<IChartContext, IColorConfigurationForCurrentThemeUIThreadProvider>
                colorConfigurationForCurrentThemeUIThreadProviderFactory)
        {
            _colorConfigurationForCurrentThemeUIThreadProviderFactory =
                colorConfigurationForCurrentThemeUIThreadProviderFactory;
        }

        /// <summary>
        /// Each call returns a new source that subscribes to chart events and creates its own
        /// configuration provider. The caller must dispose it to release these.
        /// </summary>
        public IValueSourcePerDependency<Core.Framework.Extension.System.Color> Create(BarComponent barComponent,
            IChartContext chartContext)
        {
            return new MarketSnapshotColorUIThreadValueSource(barComponent, chartContext,
                _colorConfigurationForCurrentThemeUIThreadProviderFactory);
        }
    }
}
