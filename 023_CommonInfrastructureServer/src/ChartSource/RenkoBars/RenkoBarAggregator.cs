/*
 * Builds fixed-height renko bricks from a stream of bid quotes. The constructor seeds a price band
 * from the initial bid: the low is the rounded bid and the high is one brick above it. Each Apply
 * that moves the bid outside the band appends whole bricks to a buffer and shifts the band, while
 * the live fields track the open, close, time and volume of the bar in progress. Flush hands over
 * the buffer and clears it, optionally adding the live bar. GetLiveQuote reports the band's low.
 */
using System;
using System.Collections.Generic;
using Common.Domain;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.ChartSource.RenkoBars
{
    public class RenkoBarAggregator : IRenkoBarAggregator
    {
        /// <summary>
        /// This is the most bricks one quote may create; going past it makes Apply throw.
        /// </summary>
        private const int BarCountPerQuoteLimit = 1000;

        private readonly TrendBarsSourceData _collectedData;
        private readonly DigitsInfo _digitsInfo;
        private readonly decimal _height;
        private decimal _liveClose;
        private bool _liveIsNewBar;
        private decimal _liveOpen;
        private DateTime _liveOpenTime;
        private int _liveVolume;
        private decimal _previousHighPrice;
        private decimal _previousLowPrice;

        public RenkoBarAggregator(ISymbol symbolModel, RenkoFramePeriod renkoFramePeriod, ChartQuote? initialQuote)
        {
            // A supplied initial quote must carry a bid.
            if(initialQuote.HasValue )
                if(!initialQuote.Value.Bid.HasValue)
                throw new InvalidOperationException();

            _digitsInfo = symbolModel.DigitsInfo;
            _height = renkoFramePeriod.ToPriceHeight(symbolModel);

            _liveVolume = 1;
            if (initialQuote != null)
            {
                _previousLowPrice = _digitsInfo.RoundPrice((decimal) initialQuote.Value.Bid.Value);
                _previousHighPrice = _previousLowPrice + _height;
                _liveOpenTime = initialQuote.Value.Time;
            }
            else
            {
                // With no seed the band stays at zero, and the MinValue open time makes Apply
                // ignore every quote and makes Flush leave out the live bar.
                _previousLowPrice = 0;
                _previousHighPrice = 0;
                _liveOpenTime = DateTime.MinValue;
            }

            _collectedData = new TrendBarsSourceData(BarCountPerQuoteLimit);
        }

        public void Apply(ChartQuote chartQuote)
        {
            if (_liveOpenTime == DateTime.MinValue)
                return;

            // A quote that is not later than the live open time is moved to one millisecond after
            // it, so the next group of bricks gets a strictly later key.
            if (_liveOpenTime >= chartQuote.Time)
            {
                chartQuote = new ChartQuote(_liveOpenTime.AddMilliseconds(1), chartQuote.Bid, chartQuote.Ask, chartQuote.IsTrustedServerTime);
            }

            if (chartQuote.Bid == null)
            {
                return; 
            }

            // Prices are rounded to the symbol's digits before they are compared, so brick edges
            // stay on the same grid as the seed.
            var bid = _digitsInfo.RoundPrice((decimal) chartQuote.Bid.Value);
           
            _liveOpen = bid;
            _liveClose = bid;
            _liveVolume++;

            int newBarsCount = 0;
            // Example with height 10, low 100 and high 110: bid 135 builds 110 to 120 and 120 to
            // 130, moves the band to 120–130 and sets the live open to 130. Bid 120 builds exactly
            // one brick, because an upward edge counts when it equals the bid.
            if (bid > _previousHighPrice)
            {
                newBarsCount = CollectBars(ref _previousHighPrice, _height, tp => tp <= bid);
                _previousLowPrice = _previousHighPrice - _height;
                if (bid > _previousHighPrice)
                {
                    _liveOpen = _previousHighPrice;
                }
            }
            else if (bid < _previousLowPrice)
            {
                // A downward brick needs its edge strictly above the bid. From low 100, bid 95
                // builds no brick but sets the live open to 100. Bid 85 builds 100 to 90 and moves
                // the band to 90–100.
                newBarsCount = CollectBars(ref _previousLowPrice, -_height, tp => tp > bid);
                _previousHighPrice = _previousLowPrice + _height;
                if (bid < _previousLowPrice)
                {
                    _liveOpen = _previousLowPrice;
                }
            }

            // The limit is checked once the bricks are collected; GetRenkoBarsHistoryPromise turns
            // the exception into a connection error.
            if (newBarsCount > BarCountPerQuoteLimit)
            {
                throw new OverflowException("Too many bars generated for one quote.");
            }

            // After new bricks the live bar restarts at this quote's time with volume 1, and it
            // stays flagged as a new bar until the next Flush.
            if (newBarsCount > 0)
            {
                _liveIsNewBar = true;
                _liveOpenTime = chartQuote.Time;
                _liveVolume = 1;
            }
        }

        public IAggregateResult Flush(bool withLive)
        {
            // The capacity leaves room for one live bar. The returned copy is frozen, while the
            // internal buffer is cleared for reuse.
            var finalData = new TrendBarsSourceData(_collectedData.Count + 1);
            finalData.AddRange(_collectedData);
            if (withLive && _liveOpenTime > DateTime.MinValue)
            {
                finalData.Add(new DateTimeKey(_liveOpenTime, 0), (double) _liveOpen,
                    (double) Math.Max(_liveOpen, _liveClose),
                    (double) Math.Min(_liveOpen, _liveClose), (double) _liveClose, _liveVolume);
            }

            _collectedData.Clear();
            finalData.Freeze();
            var isNewBar = _liveIsNewBar;
            _liveIsNewBar = false;
            // The new-bar flag is reset on every flush, but it is reported only when the live bar
            // is included.
            return new AggregateResult(finalData, withLive && isNewBar);
        }

        public ChartQuote GetLiveQuote()
        {
            // Reports the band's low as the bid at the live open time, and the time is not marked
            // as trusted server time.
            return new ChartQuote(_liveOpenTime, (double) _previousLowPrice, null, false);
        }

        /// <summary>
        /// Steps from basePrice in signed increments for as long as canBuild accepts the next edge.
        /// Each step adds one bar keyed by the live open time, with sub-keys 0, 1, 2 and so on,
        /// carrying the current live volume. basePrice ends at the last edge built, and the return
        /// value is the number of bars added.
        /// </summary>
        private int CollectBars(ref decimal basePrice, decimal heightWithDirection, Func<decimal, bool> canBuild)
        {
            var subKey = 0;
            var tp = basePrice + heightWithDirection;
            while (canBuild(tp))
            {
                _collectedData.Add(new DateTimeKey(_liveOpenTime, subKey), (double) basePrice,
                    (double) Math.Max(basePrice, tp),
                    (double) Math.Min(basePrice, tp), (double) tp, (double) _liveVolume);
                basePrice = tp;
                tp += heightWithDirection;
                subKey++;
            }

            return subKey;
        }
    }
}
