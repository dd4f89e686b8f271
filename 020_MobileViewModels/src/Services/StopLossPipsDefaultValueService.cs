/*
 * Provides stop-loss default pips as negative numbers. The new-order default is the negated shared
 * base value, and the modify default moves 10 pips further out before rounding down.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Services
{
	[Export(InstanceKind.Single, typeof (IStopLossPipsDefaultValueService))]
	public class StopLossPipsDefaultValueService : PipsDefaultValueServiceBase, IStopLossPipsDefaultValueService
	{
		public decimal GetDefaultValue(ISymbolContext symbolContext)
		{
			return -GetAbsDefaultValue(symbolContext);
		}

		public decimal GetDefaultValueForModify(decimal? pips)
		{
			// Example: -23 becomes -33 and rounds down to -40. The Min cap keeps every result at
			// -10 or below, including when pips is null.
			var input = (pips ?? 0) - 10;
			var roundedValue = input.RoundDownToNextTen();
			return Math.Min(-10, roundedValue);
		}
	}
}
