/*
 * Time series of bar open times for a chart source: stored UTC keys are converted to algo time on
 * read, and lookups convert an algo time back to UTC before asking the chart source for the bar
 * index. Out-of-range indices yield DateTime.MinValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using dorlaTor.API;
using dorlaTor.API.Collections;
using Common.Domain.TrendBars;

namespace Mobile.CrossDomain.MarketApi.ChartSourceSeries
{
    public class SmallChartSourceTimeSeries : SmallChartSourceSeriesBase<DateTime>, TimeSeries
    {
        #region Fields

        /// <summary>
        /// Kept here as well as in the base because the base's field is private and the index
        /// lookups need it.
        /// </summary>
        private readonly ISmallChartSource _chartSource;
        private readonly IList<DateTimeKey> _internalList;
        private readonly ISmallAlgoTimeService _timeService;

        #endregion

        #region Construction

        public SmallChartSourceTimeSeries(
            ISmallChartSource chartSource,
            IList<DateTimeKey> internalList,
            ISmallAlgoTimeService timeService)
            : base(chartSource, DateTime.MinValue)
        {
            _chartSource = chartSource;
            _internalList = internalList;
            _timeService = timeService;
        }

        #endregion

        #region Methods

        public int GetIndexByExactTime(DateTime dateTime)
        {
            // Passes false where GetIndexByTime passes true; what the flag changes is decided by
            // the chart source.
            return _chartSource.GetIndexByOpenTime(_timeService.AlgoTimeToUtc(dateTime), false);
        }

        public int GetIndexByTime(DateTime dateTime)
        {
            return _chartSource.GetIndexByOpenTime(_timeService.AlgoTimeToUtc(dateTime), true);
        }

        protected override DateTime GetValue(int index)
        {
            return _timeService.UtcToAlgoTime(_internalList[index].DateTime);
        }

        #endregion
    }
}
