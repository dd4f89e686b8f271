using Common.Domain.Statistic;
using Common.Domain.Time;

namespace Common.Infrastructure.Server.Statistic
{
    public interface ISymbolDayStatisticCalculator
    {
        /// <summary>
        /// Combines raw day figures over a period using the starting balance.
        /// Returns null when the records are null or none fall inside the period.
        /// </summary>
        IAggregatedSymbolDayStatistic GetCalculateStatistics(ISymbolDayStatistic[] rawAllStatistics, decimal startingBalance, IPeriod period);
    }
}
