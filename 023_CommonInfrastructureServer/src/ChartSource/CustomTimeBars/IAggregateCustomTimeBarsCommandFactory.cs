/*
 * Builds aggregate commands over a range given by startIndex and count. One overload takes an
 * isNewBar flag; the other takes the NotAppliedData passed on from an earlier command.
 */
using Common.Domain.ChartSource;

namespace Common.Infrastructure.Server.ChartSource.CustomTimeBars;

public interface IAggregateCustomTimeBarsCommandFactory
{
    IAggregateCustomTimeBarsCommand Create(ICustomTimeBarAggregator aggregator, int startIndex, int count, bool isNewBar);
    IAggregateCustomTimeBarsCommand Create(ICustomTimeBarAggregator aggregator, int startIndex, int count, TrendBarsSourceData lastNotAppliedData);
}
