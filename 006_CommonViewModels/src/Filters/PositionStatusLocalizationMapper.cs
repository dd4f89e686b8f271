/*
 * Maps PositionStatus values to localized labels and back for filters; null or any unlisted value
 * is shown as the NA label.
 */
using Common.Domain.Trade;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.Filters;

[Export(InstanceKind.Single, typeof(IEnumLocalizationMapper<PositionStatus>))]
public class PositionStatusLocalizationMapper : IEnumLocalizationMapper<PositionStatus>
{
    public string ToString(PositionStatus? value) =>
        value switch
        {
            PositionStatus.Open => MobileStrings.Open,
            PositionStatus.Closed => MobileStrings.Closed,
            _ => MobileStrings.NA
        };

    /// <summary>
    /// Only the exact Open label maps to Open; any other text, including the NA label and null,
    /// yields Closed.
    /// </summary>
    public PositionStatus ToValue(string value) =>
        value == MobileStrings.Open ? PositionStatus.Open : PositionStatus.Closed;
}
