/*
 * Represents one symbol and timeframe chart series: bar indexes map to and from open times, data
 * series are found by identity, and history loads, live updates, reloads and incoming indicator
 * values come in through the Handle methods. Counts can be limited and reset, and DataChanged
 * carries an int.
 */
using System;
using dorlaTor.API;
using Common.Domain.ChartSource;
using JetBrains.Annotations;
using Mobile.CrossDomain.MarketApi.IndicatorSeries;

namespace Mobile.CrossDomain.MarketApi
{
    public interface ISmallChartSource
    {
        string SymbolName { get; }
        
        TimeFrame TimeFrame { get; }
        
        int Count { get; }
        
        int OriginalCount { get; }
        
        int GetIndexByOpenTime (DateTime time, bool estimated);
        
        DateTime GetOpenTimeByIndex (int index);
        
        /// <summary>
        /// Marked NotNull, so callers need no null check on the result.
        /// </summary>
        [NotNull]
        DataSeries GetDataSeriesByIdentity (string identity);
        
        bool ContainsDataSeries (DataSeries dataSeries);
        
        void RegisterOutgoingIndicatorSeries (ISmallOutgoingIndicatorSeries indicatorSeries);
        
        void RegisterIncomingIndicatorSeries (string identity);
        
        void HandleHistoryLoad (IChartSourceData data);
        
        void HandleLiveUpdate (IChartSourceData data);
        
        void HandleReload (IChartSourceData data);
        
        void HandleIncomingIndicatorSeriesUpdate (string indicatorSeriesIdentity, int index, double[] values);
        
        void RaiseHistoryLoaded (int count);
        
        void RaiseReloaded (int count);
        
        bool IsLimitedCount { get; }
        
        void LimitCount (int limitedCount);
        
        void ResetLimitCount (int entranceCount);
        
        event Action<int> DataChanged;
        
        /// <summary>
        /// Returns the same IChartSourceData type that the Handle methods take.
        /// </summary>
        IChartSourceData GetDataRange (int index, int count);
    }
}
