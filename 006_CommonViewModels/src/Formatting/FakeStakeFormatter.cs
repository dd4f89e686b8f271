/*
 * Formats a volume or quantity size by its Quantity, in fake spread-betting style, with an
 * optional postfix; stake-kind sizes throw ArgumentException.
 */
using System;
using Common.Domain.Sizes;
using Core.Container.Attributes;

namespace Common.ViewModels.Formatting;

[Export(InstanceKind.Single, typeof(IFakeStakeFormatter))]
public class FakeStakeFormatter : IFakeStakeFormatter
{
    public string Format(Size size, bool includePostfix)
    {
        if (size.Kind == DomainSizeKind.Stake)
            throw new ArgumentException("Size should have volume or quantity kind");

        // Quantities read as stakes in fake spread-betting mode.
        return SizeFormatHelper.QuantityToString(size.Quantity, includePostfix, isFakeSpreadBetting: true);
    }
}
