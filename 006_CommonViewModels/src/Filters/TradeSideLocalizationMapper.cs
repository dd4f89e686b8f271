/*
 * Maps TradeSide values to localized labels and back for filters; null or any unlisted value is
 * shown as NA.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.Filters;

[Export(InstanceKind.Single, typeof(IEnumLocalizationMapper<TradeSide>))]
public class TradeSideLocalizationMapper : IEnumLocalizationMapper<TradeSide>
{
    public string ToString(TradeSide? value) =>
        value switch
        {
            TradeSide.Buy => MobileStrings.Buy,
            TradeSide.Sell => MobileStrings.Sell,
            _ => MobileStrings.NA
        };

    /// <summary>
    /// Only the exact Buy label maps to Buy; every other string, the NA label included, becomes
    /// Sell.
    /// </summary>
    public TradeSide ToValue(string value) =>
        value == MobileStrings.Buy ? TradeSide.Buy : TradeSide.Sell;
}
