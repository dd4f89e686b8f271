/*
 * The mapper for the per-user chart frame period store, reusing the generic base map unchanged.
 */
namespace Mobile.ViewModels.Persistence
{
    public class MobileChartFramePeriodPerPellaroMementoMap : PerPellaroMementoBaseMap<MobileChartFramePeriodPerPellaroMemento, MobileChartFramePeriodMemento>
    {
    }
}
