/*
 * Caches a computed value. CalculateValue runs on the first read of Value, and the result is
 * reused until Invalidate clears it and notifies subscribers. The next read then recomputes. Reads
 * check the thread kind given at construction.
 */
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Источник значений.
	/// </summary>
	public abstract class ValueSource<TValue> : AbstractValueSource<TValue>
	{
		#region Fields

		/// <summary>
		/// A separate flag is needed because default(TValue), such as false or 0, can be a real
		/// computed result.
		/// </summary>
		private bool _wasValueCalculated;
		private TValue _value;
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		///		Создать объект <see cref="ValueSource{TValue}"/>.
		/// </summary>
		protected ValueSource(ThreadKind threadKind = default) : base(threadKind) { }
		
		#endregion

		#region Properties
		
		/// <inheritdoc />
		public override TValue Value
		{
			get
			{
				ThreadAssert.AlwaysThreadIs(ThreadKind);
				if (!_wasValueCalculated)
				{
					// For example, two reads in a row call CalculateValue once; after Invalidate,
					// the next read calls it again.
					_value = CalculateValue();
					_wasValueCalculated = true;
				}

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
			// The cache is cleared before base.Invalidate notifies anyone, so a handler that reads
			// Value gets a fresh computation, not the stale result.
			_value = default(TValue);
			_wasValueCalculated = false;
			base.Invalidate();
		}
		
		#endregion
	}
}
