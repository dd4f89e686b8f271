/*
 * Provides take-profit default pips as positive numbers. The new-order default is the shared base
 * value, and the modify default moves 10 pips further out before rounding up.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Services
{
	[Export(InstanceKind.Single, typeof(ITakeProfitPipsDefaultValueService))]
	public class TakeProfitPipsDefaultValueService : PipsDefaultValueServiceBase, ITakeProfitPipsDefaultValueService
	{
		public decimal GetDefaultValue(ISymbolContext symbolContext)
		{
			return GetAbsDefaultValue(symbolContext);
		}

		public decimal GetDefaultValueForModify(decimal? pips)
		{
			// Example: 23 becomes 33 and rounds up to 40. The Max cap keeps every result at 10 or
			// above, including when pips is null.
			var input = (pips ?? 0) + 10;
			var roundedValue = input.RoundUpToNextTen();
			return Math.Max(10, roundedValue);
		}
	}
}
