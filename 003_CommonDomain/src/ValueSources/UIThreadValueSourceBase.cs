using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Базовый источник значений, выполняемый на UI-потоке.
	/// </summary>
	public abstract class UIThreadValueSourceBase<TValue> : AbstractValueSource<TValue>
	{	
		#region Fields

		private bool _wasValueCalculated;
		private TValue _value;
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		///		Создать объект <see cref="UIThreadValueSourceBase{TValue}"/>.
		/// </summary>
		protected UIThreadValueSourceBase() : base(ThreadKind.UI)
		{
		}
		
		#endregion

		#region Properties
		
		/// <inheritdoc />
		public override TValue Value
		{
			get
			{
				if (_wasValueCalculated)
				{
					// The cache is valid until Invalidate; a default value is cached like any
					// other, so the flag is needed.
					return _value;
				}

				_value = CalculateValue();
				_wasValueCalculated = true;
				return _value;
			}
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		///		Возвращает значение.
		/// </summary>
		/// <returns> Значение. </returns>
		protected abstract TValue CalculateValue();

		/// <inheritdoc />
		protected override void Invalidate()
		{
			// The cache is cleared before listeners run, so a listener reading Value gets a
			// freshly calculated value.
			_value = default(TValue);
			_wasValueCalculated = false;
			base.Invalidate();
		}
		
		/// <inheritdoc />
		public virtual void Dispose()
		{
		}
		
		#endregion
	}
}
