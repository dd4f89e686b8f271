namespace Common.Domain.Statistic
{
    /// <summary>
    /// One statistic for all trades, long trades only and short trades only.
    /// </summary>
    public class AggregatedStatisticItem : IAggregatedStatisticItem
    {
        public AggregatedStatisticItem(decimal? all, decimal? @long, decimal? @short)
        {
            All = all;
            Long = @long;
            Short = @short;
        }

        public decimal? All { get; }

        public decimal? Long { get; }

        public decimal? Short { get; }
    }
}
