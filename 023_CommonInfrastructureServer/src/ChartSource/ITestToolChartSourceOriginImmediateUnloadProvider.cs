/*
 * A settable immediate-unload switch for origins that also implements INotifyUpdated.
 */
using Common.Domain.Equality;

namespace Common.Infrastructure.Server.ChartSource;

public interface ITestToolChartSourceOriginImmediateUnloadProvider : INotifyUpdated
{
    bool UnloadImmediate { get; set; }
}
