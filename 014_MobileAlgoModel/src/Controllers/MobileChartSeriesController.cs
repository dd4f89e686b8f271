/*
 * Feeds one indicator's chart data through a message dispatcher and writes the indicator's output
 * back. A single LoadChartSourceHistoryMessage triggers a full history send, either immediately or
 * once the data manager reports that its history is loaded. After that, each live trend bar sends
 * the bars added since the last send, together with the last bar already sent. Values from
 * UpdateIndicatorSeriesMessage go into the owned output series matched by name. _sendCount stores
 * how many records have been sent and stays null until the history send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.DataSeries;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Extensions;
using Mobile.CrossDomain.ChartFrame;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Messages.MarketApi;

namespace Mobile.AlgoModel.Controllers
{
	public class MobileChartSeriesController : IMobileChartSeriesController
	{
		readonly IMainThreadDataManager _dataManager;
		readonly ChartFramePeriod _framePeriod;
		readonly IMessageDispatcher _messageDispatcher;
		/// <summary>
		/// Keyed by each series' LineType; ToDictionary throws if two series share a LineType, and
		/// incoming updates are matched against these keys.
		/// </summary>
		readonly Dictionary<string, IndicatorDataSeries> _ownedIdentities;
		readonly string _symbolName;
		int? _sendCount;

		public MobileChartSeriesController (string symbolName,
		                                    ChartFramePeriod framePeriod,
		                                    IMainThreadDataManager dataManager,
		                                    IMessageDispatcher messageDispatcher,
		                                    IEnumerable<IndicatorDataSeries> indicatorDataSeries)
		{
			_symbolName = symbolName;
			_framePeriod = framePeriod;
			_dataManager = dataManager;
			_messageDispatcher = messageDispatcher;
			_sendCount = null;
			_ownedIdentities = indicatorDataSeries.ToDictionary(s => s.LineType);

			_messageDispatcher.Subscribe<LoadChartSourceHistoryMessage>(OnLoadChartSourceHistory);
			_messageDispatcher.Subscribe<UpdateIndicatorSeriesMessage>(OnUpdateIndicatorSeries);

			_dataManager.LiveTrendBarReceived += OnDataManagerLiveTrendBarReceived;
		}

		void OnUpdateIndicatorSeries(UpdateIndicatorSeriesMessage message)
		{
			foreach (var indicatorSeriesData in message.Data)
			{
				IndicatorDataSeries seriesToUpdate;
				// An update naming a series this controller does not own throws instead of being
				// skipped.
				if (!_ownedIdentities.TryGetValue(indicatorSeriesData.SeriesName, out seriesToUpdate))
					throw new InvalidOperationException();

				seriesToUpdate.UpdateValues(indicatorSeriesData.Index, indicatorSeriesData.Values);
			}
		}

		void OnLoadChartSourceHistory (LoadChartSourceHistoryMessage message)
		{
			// Once the initial data has been sent, any further history request throws.
			if (_sendCount.HasValue)
				throw new InvalidOperationException();
			// The symbol name is compared case-insensitively and the frame period must equal this
			// controller's; a request for any other chart is rejected.
			if (!message.SymbolName.Equals(_symbolName, StringComparison.OrdinalIgnoreCase) ||
			    !message.FramePeriod.ToChartFramePeriod().Equals(_framePeriod))
				throw new NotSupportedException();

			// Data is sent immediately only when the data manager already holds loaded history for
			// this same period; otherwise the send waits for HistoryLoaded.
			if (_dataManager.ChartFramePeriod == _framePeriod && _dataManager.IsHistoryLoaded)
			{
				SendInitialData();
				return;
			}

			_dataManager.HistoryLoaded += OnDataManagerHistoryLoaded;
		}

		void SendInitialData ()
		{
			IChartSourceData data = GetData(0, _dataManager.RecordCount);
			// Marks the history as sent; live-bar updates are ignored until this value is set.
			_sendCount = _dataManager.RecordCount;

			_messageDispatcher.SendMessage(new LoadedHistoryChartSourceDataMessage
			{
				SymbolName = _symbolName,
				FramePeriod = ChartFramePeriodValue.Create(_framePeriod),
				Data = data
			});
		}

		void OnDataManagerHistoryLoaded (IMainThreadDataManager l)
		{
			// The event can fire while history is still not loaded, so the handler stays
			// subscribed until it is, then unsubscribes so the initial send happens only once.
			if (!_dataManager.IsHistoryLoaded)
				return;

			_dataManager.HistoryLoaded -= OnDataManagerHistoryLoaded;
			SendInitialData();
		}

		void OnDataManagerLiveTrendBarReceived (IMainThreadDataManager l)
		{
			if (!_sendCount.HasValue)
				return;

			// Example: with 100 records sent and 101 now present, count is 1. The branch below
			// steps back to index 99 with count 2, so the last sent bar goes out again with the
			// new one, and _sendCount becomes 101. With no new record, count 0 becomes 1 and only
			// the last bar is resent.
			int count = checked(_dataManager.RecordCount - _sendCount.Value);
			if (count < 0)
				throw new InvalidOperationException();

			if (_sendCount.Value > 0)
			{
				// Last count equals 0, but previous already send for update.
				_sendCount = _sendCount - 1;
				count = count + 1;
			}

			IChartSourceData data = GetData(_sendCount.Value, count);
			_sendCount = _dataManager.RecordCount;

			_messageDispatcher.SendMessage(new UpdatedLiveChartSourceDataMessage
			{
				SymbolName = _symbolName,
				FramePeriod = ChartFramePeriodValue.Create(_framePeriod),
				Data = data
			});
		}

		IChartSourceData GetData (int index, int count)
		{
			IChartSourceData freshData;

			DateTimeKey[] times = _dataManager.OpenTime.Data.GetArray(index, count);

			// One-tick charts send bid and ask series with their real-value flags; every other
			// period sends open, high, low, close and tick volume.
			var tickFramePeriod = _dataManager.ChartFramePeriod as TickFramePeriod;
			if (tickFramePeriod != null && tickFramePeriod.Value == TickBarVolume.T1)
			{
				double[] bids = _dataManager.Bid.Data.GetArray(index, count);
				double[] asks = _dataManager.Ask.Data.GetArray(index, count);
				bool[] isRealBids = _dataManager.IsRealBid.Data.GetArray(index, count);
				bool[] isRealAsks = _dataManager.IsRealAsk.Data.GetArray(index, count);

				freshData = new TicksSourceData(times, bids, asks, isRealBids, isRealAsks);
			}
			else
			{
				double[] opens = _dataManager.Open.Data.GetArray(index, count);
				double[] highs = _dataManager.High.Data.GetArray(index, count);
				double[] lows = _dataManager.Low.Data.GetArray(index, count);
				double[] closes = _dataManager.Close.Data.GetArray(index, count);
				double[] tickVolumes = _dataManager.TickVolume.Data.GetArray(index, count);

				freshData = new TrendBarsSourceData(times, opens, highs, lows, closes, tickVolumes);
			}

			return freshData;
		}

		public void Dispose ()
		{
			// Both data manager handlers are detached whether or not history was ever requested.
			_dataManager.HistoryLoaded -= OnDataManagerHistoryLoaded;
			_dataManager.LiveTrendBarReceived -= OnDataManagerLiveTrendBarReceived;

			_messageDispatcher.Unsubscribe<LoadChartSourceHistoryMessage>(OnLoadChartSourceHistory);
			_messageDispatcher.Unsubscribe<UpdateIndicatorSeriesMessage>(OnUpdateIndicatorSeries);
		}
	}
}
