/*
 * A per-user store of chart frame period mementos that adds nothing to its generic base.
 */
namespace Mobile.ViewModels.Persistence
{
    public class MobileChartFramePeriodPerPellaroMemento : PerPellaroMementoBase<MobileChartFramePeriodMemento>
    {
    }
}
