/*
 * Types the main-thread position range as a per-dependency source of nullable MinMax.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Services
{
    public interface IMainThreadPositionMinMaxValueSource : IValueSourcePerDependency<MinMax?>
    {
    }
}
