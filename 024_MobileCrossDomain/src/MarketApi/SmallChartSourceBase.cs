/*
 * Wraps a chart data store of type TData as the chart source for one symbol and time frame, and
 * keeps a case-insensitive registry of indicator series attached to it. History loading is handed
 * to the chart source controller. That controller later calls HandleHistoryLoad, HandleReload or
 * HandleLiveUpdate when data messages arrive. Each of those changes the store and raises
 * DataChanged with the first affected index. Incoming indicator series are requested through their
 * controller and enter the registry only when their first update arrives. An optional limit makes
 * Count report fewer items than the store holds.
 */
using Common.Domain.ChartSource;
using Common.Indicators;
using Mobile.CrossDomain.MarketApi.IndicatorSeries;
using dorlaTor.API;
using System;
using System.Collections.Generic;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Extensions;

namespace Mobile.CrossDomain.MarketApi
{
    public abstract class SmallChartSourceBase<TData> : ISmallChartSource where TData : IChartSourceData
    {
        /// <summary>
        /// Maps series identity to series. Keys compare case-insensitively under the current
        /// culture, so "SMA" and "sma" are the same entry.
        /// </summary>
        private readonly Dictionary<string, DataSeries> _seriesRegistry;
        private readonly ISmallChartSourceController _smallChartSourceController;
        private readonly ISmallIncomingIndicatorSeriesController _smallIncomingIndicatorSeriesController;

        /// <summary>
        /// When set, Count reports this value instead of the store's count; null means no limit.
        /// </summary>
        private int? _limitedCount;


        /// <summary>
        /// Called by the controller after a loaded history message has been applied and its pending
        /// callbacks have run, with the item count of that message.
        /// </summary>
        public abstract void RaiseHistoryLoaded(int count);
        public abstract void RaiseReloaded(int count);
        

        protected SmallChartSourceBase(string symbolName, TimeFrame timeFrame, TData data,
            ISmallIncomingIndicatorSeriesController smallIncomingIndicatorSeriesController,
            ISmallChartSourceController smallChartSourceController)
        {
            _smallIncomingIndicatorSeriesController = smallIncomingIndicatorSeriesController;
            _smallChartSourceController = smallChartSourceController;

            Data = data;
            SymbolName = symbolName;
            TimeFrame = timeFrame;
            _seriesRegistry = new Dictionary<string, DataSeries>(StringComparer.CurrentCultureIgnoreCase);
        }



        protected TData Data { get; }
        public string SymbolName { get; }
        public TimeFrame TimeFrame { get; }

        public int Count => _limitedCount ?? OriginalCount;
        public int OriginalCount => Data.Count;

        public int GetIndexByOpenTime(DateTime time, bool estimated)
        {
            return Data.GetIndexByOpenTime(time.ToDateTimeWithZeroOffset(), estimated);
        }

        public DateTime GetOpenTimeByIndex(int index)
        {
            return Data.GetOpenTimeByIndex(index).DateTime;
        }


        public int LoadMoreHistory()
        {
            return _smallChartSourceController.LoadHistory(SymbolName, TimeFrame);
        }

        public void LoadMoreHistoryAsync()
        {
            LoadMoreHistoryAsync(null);
        }

        protected void LoadMoreHistoryAsync(Action<int> callback)
        {
            // The controller always receives a non-null delegate here, so a pending wrapper is
            // queued even when callback is null; the delegate drops the source argument and
            // null-checks callback.
            _smallChartSourceController.LoadHistoryAsync(SymbolName, TimeFrame, delegate(ISmallChartSource _, int count)
            {
                callback?.Invoke(count);
            });
        }

        public void RegisterOutgoingIndicatorSeries(ISmallOutgoingIndicatorSeries indicatorSeries)
        {
            // Outgoing series must have unique identities; a second registration with the same
            // identity throws instead of replacing the first.
            if (_seriesRegistry.ContainsKey(indicatorSeries.Identity))
            {
                throw new InvalidOperationException();
            }
            RegisterSeries(indicatorSeries.Identity, indicatorSeries);
        }

        public void RegisterIncomingIndicatorSeries(string identity)
        {
            // An identity already registered needs no request. Otherwise the series is only asked
            // for here and is registered later by HandleIncomingIndicatorSeriesUpdate.
            if (_seriesRegistry.ContainsKey(identity))
            {
                return;
            }

            _smallIncomingIndicatorSeriesController.Load(identity);
        }

        public DataSeries GetDataSeriesByIdentity(string identity)
        {
            if (!_seriesRegistry.TryGetValue(identity, out var value))
            {
                throw new InvalidOperationException("DataSeries with identity `" + identity + "` not found.");
            }
            return value;
        }

        public bool ContainsDataSeries(DataSeries dataSeries)
        {
            // Outgoing series are matched by identity; any other series is matched by searching
            // the registry values with the default equality comparer.
            if (dataSeries is ISmallOutgoingIndicatorSeries indicatorSeries)
            {
                return _seriesRegistry.ContainsKey(indicatorSeries.Identity);
            }
            return _seriesRegistry.ContainsValue(dataSeries);
        }

        public void HandleHistoryLoad(IChartSourceData data)
        {
            if (data == null)
            {
                return;
            }

            Data.InsertRange(data);

            // Raises 0 so listeners treat the series as changed from the first index.
            DataChanged.Raise(0);
        }

        public void HandleLiveUpdate(IChartSourceData data)
        {
            if (data == null)
            {
                return;
            }

            var added = Data.AddRange(data);
            // Raises the index of the first appended item: with 100 items after adding 3, the
            // event carries 97.
            DataChanged.Raise(checked(Data.Count - added));
        }

        public void HandleReload(IChartSourceData data)
        {
            // The store is cleared even when data is null, so a null reload leaves it empty and
            // still raises DataChanged.
            Data.Clear();
            if (data != null)
            {
                Data.AddRange(data);
            }

            DataChanged.Raise(0);
        }

        public void HandleIncomingIndicatorSeriesUpdate(string indicatorSeriesIdentity, int index, double[] values)
        {
            SmallIncomingIndicatorSeries smallIncomingIndicatorSeries;
            // An identity seen for the first time creates and registers a new incoming series. An
            // identity already bound to another kind of series, such as an outgoing one, throws.
            if (_seriesRegistry.TryGetValue(indicatorSeriesIdentity, out var dataSeries))
            {
                smallIncomingIndicatorSeries = dataSeries as SmallIncomingIndicatorSeries;
                if (smallIncomingIndicatorSeries == null)
                {
                    throw new InvalidOperationException();
                }
            }
            else
            {
                smallIncomingIndicatorSeries = new SmallIncomingIndicatorSeries(this);
                RegisterSeries(indicatorSeriesIdentity, smallIncomingIndicatorSeries);
            }
            smallIncomingIndicatorSeries.Update(index, values);
        }

        protected void RegisterSeries(string identity, DataSeries series)
        {
            _seriesRegistry.Add(identity, series);
        }

        public event Action<int> DataChanged;


        public IChartSourceData GetDataRange(int index, int count)
        {
            return Data.GetRange(index, count);
        }

        public bool IsLimitedCount => _limitedCount.HasValue;
        public void LimitCount(int limitedCount)
        {
            if (limitedCount < 0 || limitedCount > OriginalCount)
            {
                throw new InvalidOperationException();
            }

            _limitedCount = limitedCount;
        }
        public void ResetLimitCount(int entranceCount)
        {
            // A limit at or above the stored count is dropped. With 500 items, 600 clears the
            // limit so Count is 500, while 300 makes Count 300.
            _limitedCount = entranceCount >= OriginalCount ? null : (int?) entranceCount;
        }

        
    }
}
