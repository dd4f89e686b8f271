/*
 * Folds bar values into custom time bars one Apply call at a time, each call returning a bool.
 * Flush hands back the aggregate result.
 */
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.ChartSource.CustomTimeBars;

public interface ICustomTimeBarAggregator
{
    bool Apply(DateTimeKey openTime, double open, double high, double low, double close, double volume, bool isNewBar);
    IAggregateResult Flush();
}
