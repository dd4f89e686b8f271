using System;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Distances
{
    /// <summary>
    /// A distance given as a percentage of the price; 1.5 with a price of 2.0000 is 0.03 in price.
    /// </summary>
    public class PercentageDistance : Distance
    {
        private readonly decimal _percentage;
        private readonly Quote? _price;

        public PercentageDistance(decimal percentage, Quote? price)
        {
            _percentage = percentage;
            _price = price;
        }

        public override decimal ValueInPips
        {
            get
            {
                if (!_price.HasValue)
                {
                    throw new InvalidOperationException("A distance in percent needs a price to become absolute");
                }

                var price = _price.Value;
                return price.Value * _percentage / 100m / price.DigitsInfo.PipSize;
            }
        }
    }
}
