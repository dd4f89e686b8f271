/*
 * Serves as the base for value sources. It keeps two separate subscriber channels: plain Action
 * delegates added through the Invalidated event, and listener objects held in an Event created
 * with the same ThreadKind. Subclasses provide Value and call Invalidate. Invalidate checks the
 * thread, then notifies every delegate before any listener object.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Базовый источник значений.
	/// </summary>
	public abstract class AbstractValueSource<TValue> : MemoryTrackingObject, IValueSource<TValue>
	{
		#region Fields

		/// <summary>
		/// A plain list, so adding one delegate twice calls it twice, and each remove drops only
		/// one occurrence.
		/// </summary>
		private readonly List<Action> _invalidatedListeners = new List<Action>();
		private readonly Event<IInvalidatedEventListener> _invalidatedEvent;
		/// <summary>
		/// Fixed at construction and shared with the listener Event, so both channels are bound to
		/// the same thread kind.
		/// </summary>
		protected readonly ThreadKind ThreadKind;

		#endregion
		
		#region Constructors
		
		/// <summary>
		///		Создать объект <see cref="AbstractValueSource{TValue}"/>.
		/// </summary>
		protected AbstractValueSource(ThreadKind threadKind = default)
		{
			ThreadKind = threadKind;
			_invalidatedEvent = new Event<IInvalidatedEventListener>(threadKind);
		}

		#endregion

		#region Properties
		
		/// <inheritdoc />
		public abstract TValue Value { get; }

		/// <inheritdoc />
		public event Action Invalidated
		{
			add
			{
				// Subscribing checks the thread on every call, not only on notification.
				ThreadAssert.AlwaysThreadIs(ThreadKind);
				_invalidatedListeners.Add(value);
			}
			remove
			{
				ThreadAssert.AlwaysThreadIs(ThreadKind);
				_invalidatedListeners.Remove(value);
			}
		}

		/// <inheritdoc />
		public IEvent<IInvalidatedEventListener> InvalidatedEvent => _invalidatedEvent;
		
		#endregion

		#region Methods
		
		/// <summary>
		///		Оповещает подписчиков о том, что значение стало недействительным.
		/// </summary>
		protected virtual void Invalidate()
		{
			ThreadAssert.AlwaysThreadIs(ThreadKind);
			// Copying to an array first lets a handler subscribe or unsubscribe during
			// notification without changing the list while it is being enumerated.
			_invalidatedListeners.ToArray().ForEach(listener => listener());
			_invalidatedEvent.ForEachListener(l => l.OnInvalidated());
		}
		
		#endregion
	}
}
