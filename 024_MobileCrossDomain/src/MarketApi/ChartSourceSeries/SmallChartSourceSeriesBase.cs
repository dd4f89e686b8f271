/*
 * Base for read-only series backed by a chart source: the indexer checks the index against the
 * source's OriginalCount, returns a fallback value outside that range and otherwise defers to the
 * subclass's GetValue. Count, LastValue, Last and enumeration all go through that indexer.
 */
using System.Collections;
using System.Collections.Generic;
using dorlaTor.API.Collections;
using Mobile.CrossDomain.Collections;

namespace Mobile.CrossDomain.MarketApi.ChartSourceSeries
{
    public abstract class SmallChartSourceSeriesBase<T> : IReadonlyList<T>
    {
        #region Fields

        private readonly ISmallChartSource _chartSource;
        private readonly T _fallbackValue;

        #endregion

        #region Construction

        protected SmallChartSourceSeriesBase(ISmallChartSource chartSource, T fallbackValue)
        {
            _chartSource = chartSource;
            _fallbackValue = fallbackValue;
        }

        #endregion

        #region Implementation of IReadOnlyList

        public T LastValue => this[Count - 1];

        public T this[int index]
        {
            get
            {
                // The check uses OriginalCount while Count uses the source's Count, so an index
                // below Count but at or past OriginalCount still gets the fallback.
                if (index < 0 || index >= _chartSource.OriginalCount)
                {
                    return _fallbackValue;
                }

                return GetValue(index);
            }
        }

        public virtual int Count => _chartSource.Count;

        #endregion

        #region Implementation of IEnumerable

        public IEnumerator<T> GetEnumerator()
        {
            return new ReadonlyListEnumerator<T>(this);
        }

        #endregion

        #region Implementation of IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Last(0) is the newest value; with Count 10, Last(2) reads index 7.
        /// </summary>
        public T Last(int index) => this[Count - 1 - index];

        protected abstract T GetValue(int index);
    }
}
