/*
 * Upper limits on how many renko and range bars an origin may show on a chart.
 */
namespace Common.Infrastructure.Server.ChartSource.RenkoBars;

public interface IOriginRestrictions
{
    int MaxRenkoBarsOnChart { get; }
    int MaxRangeBarsOnChart { get; }
}
