namespace Common.Domain.Symbols
{
    /// <summary>
    /// Up to this volume the position gets this leverage.
    /// </summary>
    public class DynamicLeverageTier
    {
        public DynamicLeverageTier(decimal volume, decimal leverage)
        {
            Volume = volume;
            Leverage = leverage;
        }

        public decimal Volume { get; }

        public decimal Leverage { get; }
    }
}
