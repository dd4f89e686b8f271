/*
 * Builds an indicator's output series from its line and indicator metadata, a unique indicator
 * name and a thread kind.
 */
using Common.Domain.DataSeries;
using Mobile.CrossDomain.Metadata;
using Core.Framework.Extension.Threading;

namespace Mobile.AlgoModel.Indicators
{
	public interface IIndicatorDataSeriesFactory
	{
		IndicatorDataSeries Create(LineMetadata lineMetadata, IIndicatorMetadata indicatorMetadata, string uniqueIndicatorName, ThreadKind threadKind);
	}
}
