/*
 * Immutable holder that pairs an indicator's numeric data series with the line it is drawn as and
 * the panel context it belongs to. All three values are set once in the constructor and are
 * read-only afterwards.
 */
using Common.Domain.DataSeries;
using JetBrains.Annotations;
using Core.Container.Attributes;
using Mobile.AlgoModel;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IIndicatorLineViewModel))]
    public class IndicatorLineViewModel : IIndicatorLineViewModel
    {
        public NumericDataSeries DataSeries { get; }
        public UIThreadLine Line { get; }
        public IPanelContext PanelContext { get; }

        public IndicatorLineViewModel([NotNull] NumericDataSeries dataSeries, [NotNull] UIThreadLine line, [NotNull] IPanelContext panelContext)
        {
            DataSeries = dataSeries;
            Line = line;
            PanelContext = panelContext;
        }
    }
}
