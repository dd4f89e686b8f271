using System;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Получает данные при срабатывании UpdatedEvent.
	/// </summary>
	/// <typeparam name="T"> Тип объекта. </typeparam>
	/// <typeparam name="TValue"> Ожидаемый тип значения. </typeparam>
	public sealed class UpdatedEventValueSource<T, TValue> : ValueSourcePerDependency<TValue>, IUpdatedEventListener
		where T : INotifyUpdatedEvent
	{
		private readonly T _updatedEventSource;
		private readonly Func<T, TValue> _valueFunc;
		
		/// <summary>
		///		Создать объект <see cref="UpdatedEventValueSource{T,TValue}"/>.
		/// </summary>
		/// <param name="updatedEventSource"> Объект у которого точно будет сработано UpdatedEvent. </param>
		/// <param name="valueFunc"> Метод конвертации значения из исходного объекта. </param>
		public UpdatedEventValueSource(T updatedEventSource, Func<T, TValue> valueFunc) : base(default(ThreadKind))
		{
			_valueFunc = valueFunc;
			_updatedEventSource = updatedEventSource;
			// Every update invalidates the value; valueFunc runs lazily on the next read.
			_updatedEventSource.UpdatedEvent.AddListener(this, true);
		}

		/// <inheritdoc />
		public void OnUpdated()
		{
			Invalidate();
		}

		/// <inheritdoc />
		protected override TValue CalculateValue()
		{
			return _valueFunc(_updatedEventSource);
		}

		/// <inheritdoc />
		public override void Dispose()
		{
			// Only removes the listener; the event source belongs to the caller.
			_updatedEventSource.UpdatedEvent.RemoveListener(this);
		}
	}
}
