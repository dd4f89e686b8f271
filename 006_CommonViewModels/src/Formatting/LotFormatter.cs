/*
 * Formats a volume or quantity size as a lot quantity through SizeFormatHelper, optionally with a
 * postfix; stake-kind sizes throw ArgumentException.
 */
using System;
using Common.Domain.Sizes;
using Core.Container.Attributes;

namespace Common.ViewModels.Formatting;

[Export(InstanceKind.Single, typeof(ILotFormatter))]
public class LotFormatter : ILotFormatter
{
    public string Format(Size size, bool includePostfix)
    {
        if (size.Kind == DomainSizeKind.Stake)
            throw new ArgumentException("Size should have volume or quantity kind");

        return SizeFormatHelper.QuantityToString(size.Quantity, includePostfix);
    }
}
