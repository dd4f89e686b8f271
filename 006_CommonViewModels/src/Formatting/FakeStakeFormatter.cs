using System;
using Common.Domain.Sizes;
using Core.Container.Attributes;

namespace Common.ViewModels.Formatting;

[Export(InstanceKind.Single, typeof(IFakeStakeFormatter))]
public class FakeStakeFormatter : IFakeStakeFormatter
{
    /// <summary>
    /// Formats a quantity for fake spread-betting mode; stake sizes are rejected.
    /// </summary>
    public string Format(Size size, bool includePostfix)
    {
        if (size.Kind == DomainSizeKind.Stake)
            throw new ArgumentException("Size should have volume or quantity kind");

        // A negative quantity makes the helper throw instead of formatting it.
        return SizeFormatHelper.QuantityToString(size.Quantity, includePostfix, throwExeptionOnNegative: true);
    }
}
