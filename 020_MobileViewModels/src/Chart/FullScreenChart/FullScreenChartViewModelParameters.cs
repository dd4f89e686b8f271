/*
 * Carries the symbol and pending-order mode into chart creation; the tools panel and the sheet
 * receive the whole object.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public class FullScreenChartViewModelParameters
    {
        public string SymbolName { get; set; }
        public PendingOrdersVisibilityMode PendingOrdersVisibilityMode { get; set; }
        public bool IsSymbolTradeAvailable { get; set; }
        public bool ShowPositionsAndOrdersOptions { get; set; }
    }
}
