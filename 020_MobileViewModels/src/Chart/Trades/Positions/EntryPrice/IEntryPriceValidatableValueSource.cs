/*
 * Nullable entry price value source that accepts a dirty value and reports whether its value is
 * valid, with an event when that changes.
 */
using Common.Domain.ValueSources;
using System;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
	public interface IEntryPriceValidatableValueSource : IValueSourcePerDependency<double?>, IDisposable
	{
		bool IsValidValue { get; }
		event Action IsValidValueChanged;

		void SetDirtyValue(double? dirtyValue);
	}
}
