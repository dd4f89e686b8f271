using Mobile.ViewModels.Persistence;

namespace Mobile.Infrastructure.Chart
{
    /// <summary>
    /// These empty subclasses give the generic per-pellaro base and map concrete types for favourites.
    /// </summary>
    public class FavoriteChartFramePeriodsPerPellaroMemento : PerPellaroMementoBase<FavoriteChartFramePeriodsMemento>
    {
    }

    public class FavoriteChartFramePeriodsPerPellaroMementoMap : PerPellaroMementoBaseMap<FavoriteChartFramePeriodsPerPellaroMemento, FavoriteChartFramePeriodsMemento>
    {
    }
}
