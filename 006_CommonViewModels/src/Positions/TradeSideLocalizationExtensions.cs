/*
 * Maps a TradeSide to its localized Buy or Sell text. Any other value falls back to the enum's own
 * ToString, which gives the name or, for an unnamed value, its number.
 */
using Common.Domain;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.Positions
{
    public static class TradeSideLocalizationExtensions
    {
        public static string ToLocalizedString(this TradeSide tradeSide)
        {
            switch (tradeSide)
            {
                case TradeSide.Buy:
                    return MobileStrings.Buy;
                case TradeSide.Sell:
                    return MobileStrings.Sell;
                default:
                    return tradeSide.ToString();
            }
        }
    }
}
