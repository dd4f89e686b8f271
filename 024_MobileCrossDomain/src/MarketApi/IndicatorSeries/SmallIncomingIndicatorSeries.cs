/*
 * Stores the values of one indicator series in a list of doubles that grows and shrinks through
 * Update, and serves them through an indexer that never throws. Each Update rewrites the tail of
 * the list from a given index and then raises Changed with that index. Count, and with it
 * LastValue, Last and the enumerator, is capped by the chart source's count whenever the chart
 * source reports a limited count.
 */
namespace Mobile.CrossDomain.MarketApi.IndicatorSeries
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using dorlaTor.API;
    using dorlaTor.API.Collections;
    using Mobile.CrossDomain.Collections;
    using Core.Framework.Extension.Extensions;

    public class SmallIncomingIndicatorSeries : ISmallIndicatorSeriesBase
    {
        private readonly ISmallChartSource _chartSource;
        private readonly List<double> _data;

        public SmallIncomingIndicatorSeries(ISmallChartSource chartSource)
        {
            _chartSource = chartSource;
            // The capacity of 1000 only preallocates space; Count still starts at zero.
            _data = new List<double>(1000);
        }

        public double this[int index]
        {
            get
            {
                // Reads outside the stored range give NaN instead of an exception, so LastValue on
                // an empty series is NaN, because it reads index -1.
                if (index < 0 || index >= _data.Count)
                {
                    return double.NaN;
                }
                return _data[index];
            }
        }

        public double LastValue => this[Count - 1];

        public double Last(int index) => this[Count - 1 - index];

        /// <summary>
        /// Example: with 120 stored values and a limited chart source of count 100, Count is 100
        /// and LastValue reads index 99, not 119.
        /// </summary>
        public int Count => _chartSource.IsLimitedCount ? Math.Min(_data.Count, _chartSource.Count) : _data.Count;

        public void Update(int index, double[] values)
        {
            // Example with 5 stored values: Update(8, [a, b]) pads indices 5 to 7 with NaN and
            // appends at 8 and 9, giving 10 values. Update(3, [x]) instead drops indices 3 and 4
            // and leaves 4 values. Index 0 starts the series over.
            if (index == 0)
            {
                _data.Clear();
            }
            else if (_data.Count < index)
            {
                _data.AddRange(Enumerable.Repeat(double.NaN, Math.Max(0, index - _data.Count)));
            }
            else if (_data.Count > index)
            {
                _data.RemoveRange(index, _data.Count - index);
            }

            _data.AddRange(values);
            Changed.Raise(this, index);
        }

        public event Action<ISmallIndicatorSeriesBase, int> Changed;

        public IEnumerator<double> GetEnumerator() => new ReadonlyListEnumerator<double>(this);

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
