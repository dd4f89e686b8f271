using System;
using Common.Domain.Application.Events;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Декоратор источника значения <see cref="IValueSource{TValue}"/> для его использования как <see cref="IValueSourcePerDependency{TValue}"/>.
	/// </summary>
	/// <typeparam name="TValue"> Тип значения. </typeparam>
	public class ValueSourcePerDependencyDecorator<TValue> : IValueSourcePerDependency<TValue>
	{
		private readonly IValueSource<TValue> _decoratedValueSource;
		
		/// <summary>
		///		Создать объект <see cref="ValueSourcePerDependencyDecorator{TValue}"/>.
		/// </summary>
		/// <param name="decoratedValueSource"> Декорируемый источник значения. </param>
		public ValueSourcePerDependencyDecorator(IValueSource<TValue> decoratedValueSource)
		{
			_decoratedValueSource = decoratedValueSource;
		}

		/// <inheritdoc />
		public TValue Value => _decoratedValueSource.Value;

		/// <inheritdoc />
		public IEvent<IInvalidatedEventListener> InvalidatedEvent => _decoratedValueSource.InvalidatedEvent;

		/// <inheritdoc />
		public event Action Invalidated
		{
			// Subscriptions go straight to the decorated source, so thread checks and notification
			// order are its own.
			add => _decoratedValueSource.Invalidated += value;
			remove => _decoratedValueSource.Invalidated -= value;
		}

		/// <inheritdoc />
		public void Dispose() { }
	}
}
