/*
 * Sets the default chart plot type on a chart settings memento that arrives as an untyped object,
 * using a flag from the build configuration.
 */
using Common.Domain.Application.Configuration;
using Common.Infrastructure.Persistence.Initialization;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Persistence;

namespace Mobile.Infrastructure.Persistence
{
    [Export(InstanceKind.Single, typeof(ChartSettingsServiceMementoInitializer))]
    public class ChartSettingsServiceMementoInitializer : IMementoInitializer
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public ChartSettingsServiceMementoInitializer(
            IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public void Initialize(object memento)
        {
            // The cast throws InvalidCastException for any other memento type;
            // MementoInitializersMap pairs this initializer only with ChartSettingsServiceMemento.
            var rootMemento = (ChartSettingsServiceMemento)memento;

            var chartPlotType = _buildConfiguration.IsAreaChartSelectedByDefault ? ChartPlotType.Area : ChartPlotType.CandleSticks;
            rootMemento.ChartPlotType = chartPlotType;
        }
    }
}
