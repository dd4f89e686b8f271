/*
 * Holds the values an indicator produces for one series, growing on demand and identified by a
 * string, a new GUID when none is given. Reading Count or a non-negative index first asks the
 * optional indicator wrapper to calculate, so values are computed before being read; writes pad
 * gaps with NaN and raise Changed with the written index. GetChanges copies out everything from a
 * start index onward, for sending as updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorlaTor.API;
using dorlaTor.API.Collections;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.CrossDomain.Collections;
using Mobile.CrossDomain.Indicator;

namespace Mobile.CrossDomain.MarketApi.IndicatorSeries
{
    public sealed class SmallOutgoingIndicatorSeries : ISmallOutgoingIndicatorSeries, IndicatorDataSeries
    {
        #region Fields

        private readonly List<double> _data;

        [CanBeNull] private readonly ISmallIndicatorWrapper _indicatorWrapper;

        #endregion

        #region Construction

        public SmallOutgoingIndicatorSeries()
            : this(null)
        {
        }

        public SmallOutgoingIndicatorSeries([CanBeNull] ISmallIndicatorWrapper indicatorWrapper)
            : this(Guid.NewGuid().ToString("D"), indicatorWrapper)
        {
        }

        public SmallOutgoingIndicatorSeries(string identity, [CanBeNull] ISmallIndicatorWrapper indicatorWrapper)
        {
            _indicatorWrapper = indicatorWrapper;
            Identity = identity;
            // The capacity of 1000 only reserves room; Count still starts at 0.
            _data = new List<double>(1000);
        }

        #endregion

        #region Implementation of ISmallOutgoingIndicatorSeries

        public string Identity { get; }

        public double this[int index]
        {
            get
            {
                // the indicator must calculate even for an index beyond the calculated range
                if (index >= 0)
                {
                    OnBeforeRead();
                }

                // when requesting a value that is not calculated, simply return NaN (so the indicator must handle that!)
                if (index < 0 || index >= _data.Count)
                {
                    return double.NaN;
                }

                return _data[index];
            }
            set
            {
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (index >= _data.Count)
                {
                    // Writing index 5 into a list of 3 appends three NaNs (5 - 3 + 1), making
                    // Count 6, before the value replaces the last of them.
                    _data.AddRange(Enumerable.Repeat(double.NaN, index - _data.Count + 1));
                }

                _data[index] = value;

                // Fires on every write, even when the value is unchanged, passing the written
                // index as the earliest changed position.
                Changed.Raise(this, index);
            }
        }

        /// <summary>
        /// Count calculates first; on an empty series the index is -1, which returns NaN without a
        /// second calculation.
        /// </summary>
        public double LastValue => this[Count - 1];

        public double Last(int index) => this[Count - 1 - index];

        public int Count
        {
            get
            {
                OnBeforeRead();
                return _data.Count;
            }
        }

        public double[] GetChanges(int startIndex)
        {
            // Unlike the indexer, this does not trigger calculation; a start at or past the end
            // yields an empty array.
            if (startIndex >= _data.Count)
            {
                return new double[0];
            }

            var array = new double[_data.Count - startIndex];
            _data.CopyTo(startIndex, array, 0, array.Length);
            return array;
        }

        public event Action<ISmallIndicatorSeriesBase, int> Changed;

        #endregion

        #region Implementation of IEnumerable

        public IEnumerator<double> GetEnumerator()
        {
            return new ReadonlyListEnumerator<double>(this);
        }

        #endregion

        #region Implementation of IEnumerable

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Methods

        private void OnBeforeRead()
        {
            _indicatorWrapper?.Calculate();
        }

        #endregion
    }
}
