/*
 * Ties the recently-used memento to the per-Pellaro base types and their map, adding no members of
 * its own.
 */
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed
{
    public class RecentlyUsedIndicatorsPerPellaroMemento : PerPellaroMementoBase<RecentlyUsedIndicatorsMemento>
    {
    }

    public class RecentlyUsedIndicatorsPerPellaroMementoMap : PerPellaroMementoBaseMap<RecentlyUsedIndicatorsPerPellaroMemento, RecentlyUsedIndicatorsMemento>
    {
    }
}
