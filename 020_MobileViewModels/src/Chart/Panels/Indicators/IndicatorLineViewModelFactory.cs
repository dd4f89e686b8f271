/*
 * Factory registered as a single instance that builds a new IndicatorLineViewModel on each call
 * from the given data series, line and panel context. It keeps no state between calls.
 */
using Common.Domain.DataSeries;
using JetBrains.Annotations;
using Core.Container.Attributes;
using Mobile.AlgoModel;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    [Export(InstanceKind.Single, "Chart", typeof(IIndicatorLineViewModelFactory))]
    public class IndicatorLineViewModelFactory : IIndicatorLineViewModelFactory
    {
        public IIndicatorLineViewModel Create([NotNull] NumericDataSeries dataSeries ,[NotNull] UIThreadLine line, [NotNull] IPanelContext panelContext)
        {
            return new IndicatorLineViewModel(dataSeries, line, panelContext);
        }
    }
}
