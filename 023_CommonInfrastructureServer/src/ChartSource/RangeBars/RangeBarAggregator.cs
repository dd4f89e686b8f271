/*
 * Builds range bars from live bid quotes. It keeps one open live bar, seeded from a bar the server
 * supplied, and closes that bar whenever a price moves beyond a band of the configured height.
 * Closed bars are collected until Flush, which returns them plus the current live bar as frozen
 * data, clears the collection and resets the new-bar flag. Without an initial live bar, the open
 * time stays at its minimum value and Apply ignores every quote.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using JetBrains.Annotations;
using Common.Domain;

namespace Common.Infrastructure.Server.ChartSource.RangeBars
{
    public class RangeBarAggregator : IRangeBarAggregator
    {
        private readonly TrendBarsSourceData _collectedData;
        private readonly DigitsInfo _digitsInfo;
        private readonly decimal _height;
        private decimal _liveClose;
        private decimal _liveHigh;
        private decimal _liveLow;
        private decimal _liveOpen;
        private DateTimeKey _liveOpenTime;
        private long _liveVolume;
        private bool _liveIsNewBar;

        [SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
        public RangeBarAggregator(ISymbol symbolModel, RangeFramePeriod rangeFramePeriod, [CanBeNull] TrendBar liveTrendBar)
        {
            _digitsInfo = symbolModel.DigitsInfo;
            // Height in price units, derived from the frame period and the symbol.
            _height = rangeFramePeriod.ToPriceHeight(symbolModel);

            if (liveTrendBar != null)
            {
                _liveOpenTime = liveTrendBar.OpenDateTime;
                // Seed prices are rounded to the symbol's digits, so decimal comparisons against
                // rounded quote prices are exact.
                _liveOpen = _digitsInfo.RoundPrice((decimal)liveTrendBar.Open);
                _liveHigh = _digitsInfo.RoundPrice((decimal)liveTrendBar.High);
                _liveLow = _digitsInfo.RoundPrice((decimal)liveTrendBar.Low);
                _liveClose = _digitsInfo.RoundPrice((decimal)liveTrendBar.Close);
                _liveVolume = liveTrendBar.TickVolume;
            }
            else
            {
                _liveOpenTime = DateTimeKey.MinValue;
                _liveOpen = 0;
                _liveHigh = 0;
                _liveLow = 0;
                _liveClose = 0;
                _liveVolume = 0;
            }

            _collectedData = new TrendBarsSourceData(10);
        }

        public void Apply(ChartQuote chartQuote)
        {
            // No seeded bar means there is nothing to extend, so the quote is dropped.
            if (_liveOpenTime == DateTimeKey.MinValue)
            {
                return;
            }

            // A quote that is not later than the bar's open is moved to 1 ms after it, so a bar
            // started from it opens later than the bar it closes. Example: open at 12:00:00.000
            // and quote at 11:59:59.900 gives 12:00:00.001.
            if (_liveOpenTime.DateTime >= chartQuote.Time)
            {
                chartQuote = new ChartQuote(_liveOpenTime.DateTime.AddMilliseconds(1), chartQuote.Bid, chartQuote.Ask, chartQuote.IsTrustedServerTime);
            }

            if (!chartQuote.Bid.HasValue)
            {
                return;
            }

            var currentPrice = _digitsInfo.RoundPrice((decimal)chartQuote.Bid.Value);
            // Example: height 0.0010, low 1.1000, high 1.1005 gives bounds 1.1010 and 1.0995. A
            // price of 1.1010 stays in the bar, while 1.1011 closes it with high and close of
            // 1.1010 and opens a new bar at 1.1011.
            var upperPriceBound = _liveLow + _height;
            var lowerPriceBound = _liveHigh - _height;

            // Counted before the break check, so the quote that breaks the band adds to the closed
            // bar's volume and is also the new bar's first tick.
            _liveVolume++;

            if (currentPrice > upperPriceBound || currentPrice < lowerPriceBound)
            {
                if (currentPrice > upperPriceBound)
                {
                    // The closed bar is capped at the bound, not at the actual price; any gap
                    // shows up as the new bar's open.
                    _collectedData.Add(_liveOpenTime, (double)_liveOpen, (double)upperPriceBound, (double)_liveLow, (double)upperPriceBound, _liveVolume);
                }
                else
                {
                    _collectedData.Add(_liveOpenTime, (double)_liveOpen, (double)_liveHigh, (double)lowerPriceBound, (double)lowerPriceBound, _liveVolume);
                }

                // _liveIsNewBar stays true until the next Flush reads it, however many bars close
                // in between.
                _liveOpenTime = chartQuote.Time.ToDateTimeWithZeroOffset();
                _liveOpen = currentPrice;
                _liveHigh = currentPrice;
                _liveLow = currentPrice;
                _liveClose = currentPrice;
                _liveVolume = 1;
                _liveIsNewBar = true;
                return;
            }

            // Inside the band, the quote only widens high or low and moves the close.
            if (currentPrice > _liveHigh)
            {
                _liveHigh = currentPrice;
            }

            if (currentPrice < _liveLow)
            {
                _liveLow = currentPrice;
            }

            _liveClose = currentPrice;
        }

        public IAggregateResult Flush()
        {
            // One extra slot of capacity for the live bar.
            var liveBars = new TrendBarsSourceData(_collectedData.Count + 1);
            
            liveBars.AddRange(_collectedData);

            // Only a seeded live bar has an open time after the minimum, so an unseeded aggregator
            // returns just the collected bars.
            if (_liveOpenTime.DateTime > DateTime.MinValue)
            {
                liveBars.Add(_liveOpenTime, (double)_liveOpen, (double)_liveHigh, (double)_liveLow, (double)_liveClose, _liveVolume);
            }

            // Clearing here means each closed bar is returned by exactly one Flush.
            _collectedData.Clear();

            liveBars.Freeze();

            // Reports whether any bar was started since the previous Flush, then resets the flag
            // for the next call.
            var isNewBar = _liveIsNewBar;
            _liveIsNewBar = false;

            return new AggregateResult(liveBars, isNewBar);
        }
    }
}
