/*
 * Feeds a slice of trend bars into a custom time bar aggregator and keeps the bars it refuses.
 * Handle reads the slice starting at Offset plus the start index and passes each bar to the
 * aggregator. It then offers again any bars left over from an earlier command. Every bar that is
 * still refused is frozen and published as NotAppliedData. Only trend bar data is accepted; tick
 * data throws.
 */
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartSource;
using Core.Framework.Extension.Instrumentation;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.ChartSource.CustomTimeBars
{
	public class AggregateCustomTimeBarsCommand: IAggregateCustomTimeBarsCommand
	{
		private readonly ICustomTimeBarAggregator _aggregator;
		private readonly int _count;
		private readonly bool _isNewBar;
		/// <summary>
		/// Bars refused by an earlier command. Each one is offered again after the current slice,
		/// and never as a new bar.
		/// </summary>
		[CanBeNull] private readonly TrendBarsSourceData _lastNotAppliedData;
		private readonly int _startIndex;

		public AggregateCustomTimeBarsCommand(ICustomTimeBarAggregator aggregator, int startIndex, int count, bool isNewBar,
		  [CanBeNull] TrendBarsSourceData lastNotAppliedData)
		{
			_lastNotAppliedData = lastNotAppliedData;
			_aggregator = aggregator;
			_startIndex = startIndex;
			_count = count;
			_isNewBar = isNewBar;
		}

		public TrendBarsSourceData NotAppliedData { get; private set; }
		/// <summary>
		/// Read when Handle runs, so it must be set before Handle is called.
		/// </summary>
		public int Offset { get; set; }

		public void Handle(TrendBarsSourceData trendBarsSourceData)
		{
			var notAppliedData = new TrendBarsSourceData(10);
			bool invalidFound = false;

			// Example: Offset 2, start index 3 and count 4 give from 5 and to 8. A count of 0
			// makes to smaller than from, so the loop does nothing.
			int from = Offset + _startIndex;
			int to = from + _count - 1;
			
			for (int i = from; i <= to; ++i)
			{
				// Only the last bar of the slice carries the new-bar flag, and only when the
				// command was created with that flag.
				if (!_aggregator.Apply(trendBarsSourceData.OpenTime[i],
				  trendBarsSourceData.Open[i],
				  trendBarsSourceData.High[i],
				  trendBarsSourceData.Low[i],
				  trendBarsSourceData.Close[i],
				  trendBarsSourceData.Volume[i],
				  _isNewBar && i == to))
				{
					// Refused bars are expected to come before any accepted bar. A refusal after
					// an accepted bar trips this assertion.
					TestTools.Assert(!invalidFound, "There are invalid tick bars.");
					notAppliedData.Add(trendBarsSourceData.OpenTime[i],
					  trendBarsSourceData.Open[i],
					  trendBarsSourceData.High[i],
					  trendBarsSourceData.Low[i],
					  trendBarsSourceData.Close[i],
					  trendBarsSourceData.Volume[i]);
				}
				else
				{
					invalidFound = true;
				}
			}

			// Leftovers that are still refused are added after the refused bars of the current
			// slice, so the new leftover set keeps that order.
			if (_lastNotAppliedData != null)
			{
				for (int i = 0; i < _lastNotAppliedData.Count; ++i)
				{
					if (!_aggregator.Apply(_lastNotAppliedData.OpenTime[i],
					  _lastNotAppliedData.Open[i],
					  _lastNotAppliedData.High[i],
					  _lastNotAppliedData.Low[i],
					  _lastNotAppliedData.Close[i],
					  _lastNotAppliedData.Volume[i],
					  false))
					{
						notAppliedData.Add(_lastNotAppliedData.OpenTime[i],
						  _lastNotAppliedData.Open[i],
						  _lastNotAppliedData.High[i],
						  _lastNotAppliedData.Low[i],
						  _lastNotAppliedData.Close[i],
						  _lastNotAppliedData.Volume[i]);
					}
				}
			}

			notAppliedData.Freeze();
			NotAppliedData = notAppliedData;
		}

		public void Handle(TicksSourceData ticksSourceData)
		{
			throw new System.InvalidOperationException();
		}
	}
}
