using Common.Domain.ReferenceCounter;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Источник значений, который берёт значение из источника, удерживаемого через <see cref="IRW{T}"/>.
	/// </summary>
	/// <typeparam name="T"> Тип значения. </typeparam>
	public class RwValueSource<T> : ValueSourcePerDependency<T>, IInvalidatedEventListener
	{
		private readonly IRW<IValueSource<T>> _rwValueSource;

		/// <summary>
		///		Создать объект <see cref="RwValueSource{T}"/>.
		/// </summary>
		/// <param name="rwValueSource"> Удерживаемый источник значения. </param>
		public RwValueSource(IRW<IValueSource<T>> rwValueSource)
		{
			_rwValueSource = rwValueSource;
			// Listens on the source held by the IRW; Dispose removes the listener before releasing
			// the holder.
			_rwValueSource.Value.InvalidatedEvent.AddListener(this, true);
		}

		/// <inheritdoc />
		protected override T CalculateValue()
		{
			return _rwValueSource.Value.Value;
		}

		/// <inheritdoc />
		public void OnInvalidated()
		{
			Invalidate();
		}

		/// <inheritdoc />
		public override void Dispose()
		{
			_rwValueSource.Value.InvalidatedEvent.RemoveListener(this);
			// The holder is released after the listener is removed, because the source is reached
			// through it.
			_rwValueSource.Dispose();
			base.Dispose();
		}
	}
}
