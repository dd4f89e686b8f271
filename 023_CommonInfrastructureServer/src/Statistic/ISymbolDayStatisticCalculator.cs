using Common.Domain.Statistic;
using Common.Domain.Time;

namespace Common.Infrastructure.Server.Statistic
{
    public interface ISymbolDayStatisticCalculator
    {
        /// <summary>
        /// Returns null when the records are null or none fall inside the period.
        /// </summary>
        IAggregatedSymbolDayStatistic GetCalculateStatistics(ISymbolDayStatistic[] rawAllStatistics, decimal startingBalance, IPeriod period);
    }
}
