using System;
using System.ComponentModel;
using JetBrains.Annotations;

namespace Common.ViewModels.ValueSources
{
	/// <summary>
	/// Value may be null, for example while it is still being calculated.
	/// </summary>
	public interface IValueSourceViewModel<out TViewModelValue> : IDisposable, INotifyPropertyChanged
	{
		[CanBeNull]
		TViewModelValue Value { get; }

		/// <summary>
		///     Respects mainly deferred calculations when required source was not available synchronously and it was updated by
		///     some background logic later.(<see cref="IValueSourcePerDependency{TSource}" /> is not aware about this situation)
		///     <para>
		///         You are guaranteed to receive only these two:
		///         <code>viewModel.ValueSourceInvalidated += OnValueSourceInvalidated;</code>
		///         <code>OnValueSourceInvalidated() { Update(); }</code>
		///     </para>
		/// </summary>
		event Action ValueSourceInvalidated;
	}
}
