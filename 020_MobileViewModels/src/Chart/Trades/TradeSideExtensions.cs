/*
 * Maps a trade side to its protection line color: Buy gives PositiveAccent, and any other side
 * gives NegativeAccent.
 */
using Common.Domain;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.ViewModels.Chart.Trades
{
    internal static class TradeSideExtensions
    {
        public static ProtectionColor ToProtectionColor(this TradeSide positionProtectionTradeSide)
        {
            return positionProtectionTradeSide == TradeSide.Buy
                ? ProtectionColor.PositiveAccent
                : ProtectionColor.NegativeAccent;
        }
    }
}
