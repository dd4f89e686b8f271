/*
 * A computed value that Refresh recalculates. ValueChanged passes both the old and the new value,
 * and either may be null.
 */
using Common.ViewModels.ChangesTracking;
using JetBrains.Annotations;

namespace Common.ViewModels.Threading
{
	public delegate void
		CalculatedFieldChangedCallback<in T>([CanBeNull] T oldValue, [CanBeNull] T newValue);

	public interface ICalculatedField<out TValue> : IChangedEventSource
	{
		TValue Value { get; }

		void Refresh();

		event CalculatedFieldChangedCallback<TValue> ValueChanged;
	}
}
