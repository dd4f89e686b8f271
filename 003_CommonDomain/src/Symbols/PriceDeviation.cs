namespace Common.Domain.Symbols
{
    /// <summary>
    /// How far the price has moved from a reference price (for the daily change, the day's open),
    /// in pips and in percent of the reference price.
    /// </summary>
    public readonly struct PriceDeviation
    {
        public PriceDeviation(decimal priceDeviationInPips, decimal priceDeviationInPercentage)
        {
            PriceDeviationInPips = priceDeviationInPips;
            PriceDeviationInPercentage = priceDeviationInPercentage;
        }

        public decimal PriceDeviationInPips { get; }

        public decimal PriceDeviationInPercentage { get; }
    }
}
