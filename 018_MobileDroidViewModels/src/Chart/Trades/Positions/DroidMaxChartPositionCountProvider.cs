/*
 * MaximumPositionCount has neither a setter nor an initializer, so it is always null.
 */
using Mobile.ViewModels.Chart.Trades.Positions;

namespace Mobile.Droid.ViewModels.Chart.Trades.Positions
{
    public class DroidMaxChartPositionCountProvider : IMaxChartPositionCountProvider
    {
        //No limits for droid implementation
        public int? MaximumPositionCount { get; }
    }
}
