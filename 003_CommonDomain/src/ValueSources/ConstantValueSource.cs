using System;
using Common.Domain.Application.Events;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Источник константных значений.
	/// </summary>
	public sealed class ConstantValueSource<TValue> : IValueSourcePerDependency<TValue>
	{
		
		#region Properties
		
		/// <inheritdoc />
		public TValue Value { get; }
		
		/// <inheritdoc />
		public IEvent<IInvalidatedEventListener> InvalidatedEvent { get; } =
			new Event<IInvalidatedEventListener>();
		
		/// <inheritdoc />
		public event Action Invalidated
		{
			// The value never changes, so handlers are dropped and Invalidated never fires.
			add { }
			remove { }
		}
		
		#endregion

		#region Constructors
		
		/// <summary>
		///		Создать объект <see cref="ConstantValueSource{TValue}"/>.
		/// </summary>
		/// <param name="value"> Значение. </param>
		public ConstantValueSource(TValue value)
		{
			Value = value;
		}
		
		#endregion

		#region Methods
		
		/// <inheritdoc />
		public void Dispose() { }
		
		#endregion
	}

	/// <summary>
	///		Фабрика источников константных значений.
	/// </summary>
	public static class ConstantValueSource
	{
		/// <summary>
		///		Возвращает значение как источник значения.
		/// </summary>
		/// <typeparam name="TValue"> Тип значения. </typeparam>
		/// <param name="value"> Значение. </param>
		/// <returns> Источник констаных значений. </returns>
		public static ConstantValueSource<TValue> From<TValue>(TValue value)
		{
			return new ConstantValueSource<TValue>(value);
		}
	}
}
