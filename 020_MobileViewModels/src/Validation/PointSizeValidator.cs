/*
 * Checks that a decimal has no more decimal places than the current symbol's point digits allow,
 * and formats the matching localized message.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Validation
{
	[Export(InstanceKind.PerDependency, typeof(IPointSizeValidator))]
	public class PointSizeValidator : IPointSizeValidator
	{
		private readonly ISymbolContext _symbolContext;

		public PointSizeValidator(ISymbolContext symbolContext)
		{
			_symbolContext = symbolContext;
		}

		public bool HasError(decimal value)
		{
			// Read on each call, so a change of symbol takes effect at once. Example: 2 point
			// digits give 0.01; 1.25 passes, but 1.255 leaves 0.005 and fails.
			var roundedToPip = (decimal) Math.Pow(10, -_symbolContext.Value.DigitsInfo.PointDigits);
			return value % roundedToPip != 0;
		}

		public string ErrorMessage
			=> string.Format(MobileStrings.Max_0_DecimalDigitsIsAllowed, _symbolContext.Value.DigitsInfo.PointDigits);
	}
}
