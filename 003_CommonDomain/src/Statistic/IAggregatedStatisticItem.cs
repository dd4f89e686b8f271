/*
 * One statistic split into all, long and short values, each nullable.
 */
namespace Common.Domain.Statistic
{
    public interface IAggregatedStatisticItem
    {
        decimal? All { get; }

        decimal? Long { get; }

        decimal? Short { get; }
    }
}
