/*
 * Gives the current bid-to-ask price range on the UI thread. It does so only while the viewport is
 * at its rightmost position and a symbol is available; otherwise it returns null.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.PerDependency, typeof(global::Mobile.ViewModels.Chart.Services.ISpotMinMaxProvider))]
    public class SpotMinMaxProvider : ISpotMinMaxProvider
    {
        private readonly IChartContext _chartContext;

        public SpotMinMaxProvider(IChartContext chartContext)
        {
            _chartContext = chartContext;
        }

        public MinMax? GetSpotMinMax()
        {
            // Guards the UI-thread-only reads of the viewport and UIThreadSymbol that follow.
            ThreadAssert.IsUI();
            if (!_chartContext.ViewPort.AtTheRightestPosition)
            {
                return null;
            }

            var symbol = _chartContext.SymbolWrapper.UIThreadSymbol;
            if (symbol == null)
            {
                return null;
            }

            var ask = symbol.Ask;
            var bid = symbol.Bid;

            // With both quotes, bid becomes the minimum and ask the maximum; for example, bid
            // 1.1000 and ask 1.1002 give MinMax(1.1000, 1.1002).
            if (ask != null && bid != null)
            {
                return new MinMax(bid.Value.Value.ToDouble(), ask.Value.Value.ToDouble());
            }

            // With only one quote, the range collapses to that single price.
            if (ask != null)
            {
                var askValue = ask.Value.Value.ToDouble();
                return new MinMax(askValue, askValue);
            }

            if (bid != null)
            {
                var bidValue = bid.Value.Value.ToDouble();
                return new MinMax(bidValue, bidValue);
            }

            return null;
        }
    }
}
