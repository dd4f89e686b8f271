using System.Collections;
using System.Collections.Generic;
using System.Linq;
using dorlaTor.API;

namespace Common.Indicators
{
    /// <summary>
    /// A series an indicator keeps for its own intermediate values. Reads outside the written range
    /// give NaN; writing past the end pads the gap with NaN.
    /// </summary>
    internal sealed class CalculationSeries : IndicatorDataSeries
    {
        private readonly List<double> _values = new List<double>();

        public double this[int index]
        {
            get => index < 0 || index >= _values.Count ? double.NaN : _values[index];
            set
            {
                if (index >= _values.Count)
                {
                    _values.AddRange(Enumerable.Repeat(double.NaN, index - _values.Count + 1));
                }

                _values[index] = value;
            }
        }

        public int Count => _values.Count;

        public IEnumerator<double> GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
