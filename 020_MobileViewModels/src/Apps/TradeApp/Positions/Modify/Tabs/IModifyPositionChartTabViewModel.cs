/*
 * A modify position tab that is also an embedded chart view model, adding no members itself.
 */
using Mobile.ViewModels.Chart.EmbeddedChart;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionChartTabViewModel : IEmbeddedChartViewModel, IModifyPositionTabViewModel
    {
    }
}
