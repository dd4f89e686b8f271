/*
 * A command that pushes the last count records of a chart source into a main-thread data manager,
 * one record at a time, as live bars or ticks.
 */
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartSource;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart.Visitors
{
	public class ApplyLiveToDataManagerCommand : IChartSourceCommand
	{
		private readonly IMainThreadDataManager _dataManager;
		private readonly int _count;

		public ApplyLiveToDataManagerCommand(IMainThreadDataManager dataManager, int count)
		{
			_dataManager = dataManager;
			_count = count;
		}

		public int Offset { get; set; }

		public void Handle(TrendBarsSourceData trendBarsSourceData)
		{
			// Walks the newest records oldest first; for example, with Count 100 and count 3 it
			// adds indexes 97, 98 and 99.
			for (var i = (trendBarsSourceData.Count - _count); i < trendBarsSourceData.Count; i++)
			{
				// Volume is cast to long for the live bar, which drops any fraction.
				_dataManager.AddLiveTrendBar(
					trendBarsSourceData.OpenTime[i],
					trendBarsSourceData.Open[i],
					trendBarsSourceData.High[i],
					trendBarsSourceData.Low[i],
					trendBarsSourceData.Close[i],
					(long)trendBarsSourceData.Volume[i]);
			}
		}

		public void Handle(TicksSourceData ticksSourceData)
		{
			// Uses the same trailing window as the bar loop, over the tick series.
			for (var i = (ticksSourceData.Count - _count); i < ticksSourceData.Count; i++)
			{
				_dataManager.AddLiveBidAskTick(
					ticksSourceData.OpenTime[i],
					ticksSourceData.Bid[i],
					ticksSourceData.IsRealBid[i],
					ticksSourceData.Ask[i],
					ticksSourceData.IsRealAsk[i]
				);
			}
		}
	}
}
