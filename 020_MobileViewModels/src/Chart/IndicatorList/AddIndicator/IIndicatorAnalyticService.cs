/*
 * Records an analytics event when an indicator is added on a symbol.
 */
namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorAnalyticService
    {
        void TrackIndicatorAdded(string indicatorName, string symbolName);
    }
}
