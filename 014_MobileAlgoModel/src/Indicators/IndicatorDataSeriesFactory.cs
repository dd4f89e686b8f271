/*
 * Creates the data series that holds one output line of an indicator instance. The container
 * registers a single shared factory. Each call builds a new series keyed by the line type on the
 * requested thread kind, and the name provider chooses its display name.
 */
using System.Linq;
using Common.Domain.DataSeries;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.CrossDomain.Metadata;
using Mobile.CrossDomain.Series;

namespace Mobile.AlgoModel.Indicators {
    [Export(InstanceKind.Single, typeof(IIndicatorDataSeriesFactory))]
    public class IndicatorDataSeriesFactory : IIndicatorDataSeriesFactory {
        private readonly IDataSeriesNameProvider _dataSeriesNameProvider;

        public IndicatorDataSeriesFactory(IDataSeriesNameProvider dataSeriesNameProvider) {
            _dataSeriesNameProvider = dataSeriesNameProvider;
        }

        public IndicatorDataSeries Create(LineMetadata lineMetadata, IIndicatorMetadata indicatorMetadata, string uniqueIndicatorName, ThreadKind threadKind) {
            // The line type becomes the series' type, which is what GetLineByLineType and the
            // style updates later match on.
            var dataSeries = new IndicatorDataSeries(lineMetadata.Type, threadKind);
            dataSeries.Name = GetDataSeriesName(lineMetadata.Type, indicatorMetadata, uniqueIndicatorName);
            return dataSeries;
        }

        private string GetDataSeriesName(string lineType, IIndicatorMetadata indicatorMetadata, string uniqueIndicatorName) {
            // The provider receives the number of lines declared in the indicator metadata,
            // together with the line type and the unique indicator name. Count() enumerates Lines
            // on every call.
            var countIndicatorsOutputs = indicatorMetadata.Lines.Count();
            return _dataSeriesNameProvider.GetDataSeriesName(lineType, uniqueIndicatorName, countIndicatorsOutputs);
        }
    }
}
