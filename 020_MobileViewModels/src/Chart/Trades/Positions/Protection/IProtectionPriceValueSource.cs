/*
 * Nullable protection price value source that can be overwritten with a dirty value and is
 * disposable.
 */
using System;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
	public interface IProtectionPriceValueSource : IValueSourcePerDependency<double?>, IDisposable
	{
		void SetDirtyValue(double? dirtyValue);
	}
}
