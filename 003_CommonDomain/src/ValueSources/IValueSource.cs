using System;
using Common.Domain.Application.Events;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Источник значения, который оповещает об устаревании значения.
	/// </summary>
	public interface IValueSource<out TValue>
	{
		TValue Value { get; }

		IEvent<IInvalidatedEventListener> InvalidatedEvent { get; }

		event Action Invalidated;
	}
}
