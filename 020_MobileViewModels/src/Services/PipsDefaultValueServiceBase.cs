using System;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Services
{
	public abstract class PipsDefaultValueServiceBase
	{
		/// <summary>
		/// A missing spread counts as zero, so the default becomes 10. With spread 3.2:
		/// ceiling(13.2) = 14, rounded up to 20.
		/// </summary>
		public decimal GetAbsDefaultValue(ISymbolContext symbolContext)
		{
			// Logic to set default Profit/Loss = Math.Ceiling(Spread + 10 points), rounded up to the next 10 points
			return (Math.Ceiling((symbolContext.Value.Spread ?? 0) + 10)).RoundUpToNextTen();
		}
	}
}
