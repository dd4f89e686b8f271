using System;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Distances
{
    /// <summary>
    /// A distance given in points (the smallest price steps); the price supplies the digits that
    /// turn it into pips.
    /// </summary>
    public class PointsDistance : Distance
    {
        private readonly decimal _points;
        private readonly Quote? _price;

        public PointsDistance(decimal points, Quote? price)
        {
            _points = points;
            _price = price;
        }

        public override decimal ValueInPips
        {
            get
            {
                if (!_price.HasValue)
                {
                    throw new InvalidOperationException("A distance in points needs a price to know the symbol digits");
                }

                return _points / (decimal)Math.Pow(10, _price.Value.DigitsInfo.PointDigits);
            }
        }
    }
}
