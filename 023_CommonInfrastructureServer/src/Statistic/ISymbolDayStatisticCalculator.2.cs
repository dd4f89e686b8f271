using Common.Domain.Statistic;
using Common.Domain.Time;

namespace Common.Infrastructure.Server.Statistic
{
    public interface ISymbolDayStatisticCalculator
    {
        /// <summary>
        /// Combines raw day figures over a period using the starting balance.
        /// </summary>
        IAggregatedSymbolDayStatistic GetCalculateStatistics(ISymbolDayStatistic[] rawAllStatistics, decimal startingBalance, IPeriod period);
    }
}
