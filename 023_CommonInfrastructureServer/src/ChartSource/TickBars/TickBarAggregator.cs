/*
 * Groups bid quotes into bars that each hold a fixed number of ticks. The live bar's open, high,
 * low, close and volume are kept in fields. When a quote arrives and the live bar already has the
 * target volume, that bar moves to the finished list and the quote opens a new bar with volume 1.
 * Flush returns the finished bars plus the live bar, clears the finished list and resets the
 * new-bar flag. The live bar stays and keeps growing. An open time of DateTime.MinValue means
 * there is no live bar yet.
 */
using System;
using Common.Domain.ChartSource;
using Common.Domain.TrendBars;
using Common.Domain.ChartFrames;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.ChartSource.TickBars
{
    public class TickBarAggregator : ITickBarAggregator
    {
        private readonly TrendBarsSourceData _collectedData;

        private readonly int _targetVolume;

        private double _liveClose;

        private double _liveHigh;
        private bool _liveIsNewBar;

        private double _liveLow;

        private double _liveOpen;

        private DateTime _liveOpenTime;

        private long _liveVolume;

        public TickBarAggregator(TickFramePeriod tickFramePeriod, [CanBeNull] TrendBar initialLiveTickBar)
        {
            // Initial capacity only. The list is cleared on every Flush, so it usually holds just
            // a few bars.
            _collectedData = new TrendBarsSourceData(10);

            // The number of ticks that closes a bar. For example, a 100-tick period closes a bar
            // at volume 100.
            _targetVolume = tickFramePeriod.GetTickCount();

            if (initialLiveTickBar != null)
            {
                _liveOpenTime = initialLiveTickBar.OpenDateTime.DateTime;
                _liveOpen = initialLiveTickBar.Open;
                _liveHigh = initialLiveTickBar.High;
                _liveLow = initialLiveTickBar.Low;
                _liveClose = initialLiveTickBar.Close;
                _liveVolume = initialLiveTickBar.TickVolume;
            }
            else
            {
                _liveOpenTime = DateTime.MinValue;
                _liveOpen = double.NaN;
                _liveHigh = double.NaN;
                _liveLow = double.NaN;
                _liveClose = double.NaN;
                // With no seeded bar, the volume is set to the target so the first quote opens a
                // new bar. The MinValue open time keeps the NaN placeholder from being stored.
                _liveVolume = _targetVolume;
            }
        }

        public void Apply(ChartQuote chartQuote)
        {
            // Quotes without a bid carry no price and leave the bar untouched.
            if (!chartQuote.Bid.HasValue)
            {
                return;
            }

            var messagePrice = chartQuote.Bid.Value;
            var messageTime = chartQuote.Time;

            // The check is >= rather than ==, so a seeded bar whose volume already reached the
            // target closes on the next quote. For example, with target 100 and volume 100, the
            // next quote starts a bar with volume 1.
            var newTick = _liveVolume >= _targetVolume;

            if (newTick)
            {
                // Skips the placeholder when no real bar exists yet.
                if (_liveOpenTime > DateTime.MinValue)
                {
                    _collectedData.Add(_liveOpenTime.ToDateTimeWithZeroOffset(), _liveOpen, _liveHigh, _liveLow, _liveClose, _liveVolume);
                }

                _liveOpenTime = messageTime;
                _liveOpen = messagePrice;
                _liveHigh = messagePrice;
                _liveLow = messagePrice;
                _liveClose = messagePrice;

                _liveVolume = 1;
            }
            else
            {
                if (messagePrice > _liveHigh)
                {
                    _liveHigh = messagePrice;
                }

                if (messagePrice < _liveLow)
                {
                    _liveLow = messagePrice;
                }

                _liveClose = messagePrice;
                // checked makes an overflow throw instead of wrapping to a negative volume.
                _liveVolume = checked(_liveVolume + 1);
            }

            // The flag is ORed, so it stays true from any quote that opened a bar until the next
            // Flush reads and resets it.
            _liveIsNewBar |= newTick;
        }

        public IAggregateResult Flush()
        {
            // One extra slot for the live bar.
            var result = new TrendBarsSourceData(checked(_collectedData.Count + 1));
            result.AddRange(_collectedData);

            if (_liveOpenTime > DateTime.MinValue)
            {
                result.Add(_liveOpenTime.ToDateTimeWithZeroOffset(), _liveOpen, _liveHigh, _liveLow, _liveClose, _liveVolume);
            }

            // Only the finished bars are cleared. The live bar is reported again on the next Flush
            // with its updated values.
            _collectedData.Clear();
            result.Freeze();
            var isNewBar = _liveIsNewBar;
            _liveIsNewBar = false;
            return new AggregateResult(result, isNewBar);
        }
    }
}
