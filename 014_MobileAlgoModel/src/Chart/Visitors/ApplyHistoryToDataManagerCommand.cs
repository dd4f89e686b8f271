/*
 * A command that copies one block of history records from a chart source into a main-thread data
 * manager, either as OHLC-volume trend bars or as bid/ask ticks. The block starts at Offset and
 * spans the count fixed at construction.
 */
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartSource;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart.Visitors
{
	public class ApplyHistoryToDataManagerCommand : IChartSourceCommand
	{
		private readonly int _count;
		private readonly IMainThreadDataManager _dataManager;

		public ApplyHistoryToDataManagerCommand(IMainThreadDataManager dataManager, int count)
		{
			_dataManager = dataManager;
			_count = count;
		}

		public int Offset { get; set; }

		public void Handle(TrendBarsSourceData trendBarsSourceData)
		{
			// Every series is sliced with the same Offset and count, so the arrays stay aligned
			// record by record.
			_dataManager.AddHistoricalTrendBars(
				trendBarsSourceData.OpenTime.GetArray(Offset, _count),
				trendBarsSourceData.Open.GetArray(Offset, _count),
				trendBarsSourceData.High.GetArray(Offset, _count),
				trendBarsSourceData.Low.GetArray(Offset, _count),
				trendBarsSourceData.Close.GetArray(Offset, _count),
				trendBarsSourceData.Volume.GetArray(Offset, _count)
			);
		}

		public void Handle(TicksSourceData ticksSourceData)
		{
			// Tick history is inserted as bid/ask trend bars, with each price's IsReal flag passed
			// alongside it.
			_dataManager.InsertHistoricalBidAskTrendBars(
				ticksSourceData.OpenTime.GetArray(Offset, _count),
				ticksSourceData.Bid.GetArray(Offset, _count),
				ticksSourceData.IsRealBid.GetArray(Offset, _count),
				ticksSourceData.Ask.GetArray(Offset, _count),
				ticksSourceData.IsRealAsk.GetArray(Offset, _count)
			);
		}
	}
}
