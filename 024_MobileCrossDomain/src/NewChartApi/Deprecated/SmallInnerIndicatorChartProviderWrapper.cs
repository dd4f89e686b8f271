using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.NewChartApi.Deprecated
{
    /// <summary>
    /// Chart provider handed to nested indicators; it passes every call to the root indicator's
    /// provider, so a nested indicator works on the same chart.
    /// </summary>
    public class SmallInnerIndicatorChartProviderWrapper : IChartProvider
    {
        private readonly IChartProvider _chartProvider;

        public SmallInnerIndicatorChartProviderWrapper(IChartProvider chartProvider)
        {
            _chartProvider = chartProvider;
        }

        public T GetDefaultArea<T>()
        {
            return _chartProvider.GetDefaultArea<T>();
        }
    }
}
