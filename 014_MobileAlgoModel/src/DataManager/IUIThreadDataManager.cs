/*
 * Writable view of the UI-thread data manager: it re-declares each series of the read-only
 * interface with a concrete series type and lets the owner set the history-loaded state.
 */
using Common.Domain.DataSeries;
using Core.Framework.Extension.CodeQuality;

namespace Mobile.AlgoModel.DataManager
{
	[MeasurementsObjectComplexityType1Level2]
	public interface IUIThreadDataManager : IUIThreadReadOnlyDataManager
	{
		TimeSeries OpenTime { get; }
		NumericDataSeries Bid { get; }
		NumericDataSeries Ask { get; }
		NumericDataSeries Open { get; }
		NumericDataSeries High { get; }
		NumericDataSeries Low { get; }
		NumericDataSeries Close { get; }
		NumericDataSeries TickVolume { get; }
		BooleanDataSeries IsRealBid { get; }
		BooleanDataSeries IsRealAsk { get; }

		/// <summary>
		/// The Raise methods fire the matching events that readers subscribe to on the base
		/// interface.
		/// </summary>
		void RaiseRecordCountChanged();
		bool IsHistoryLoaded { set; }
		void RaiseAllDataSeriesChanged();
		void RaiseDataChanged();
		void RaiseBeforeHistoricalDataChanged();
	}
}
