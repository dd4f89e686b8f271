using Common.Domain.Listeners;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Декоратор источника значения <see cref="IEagerValueSource{TValue}"/>, которые эагерафит получение значения.
	/// </summary>
	public class EagerValueSourceDecorator<TValue> : AbstractValueSource<TValue>, IEagerValueSource<TValue>
	{
		#region Fields

		private TValue _value;

		#endregion
		
		#region Constructors
		
		/// <summary>
		///		Создать объект <see cref="EagerValueSourceDecorator{TValue}"/>.
		/// </summary>
		/// <param name="innerValueSource"> Источник который эагерафит получение значения. </param>
		public EagerValueSourceDecorator(IValueSource<TValue> innerValueSource, ThreadKind threadKind = default) : base(threadKind)
		{
			InnerValueSource = innerValueSource;
			InnerValueSource.Invalidated += OnInnerValueSourceInvalidated;
			// The value is read right away, so creating the decorator already calculates the inner
			// value.
			_value = innerValueSource.Value;
		}
		
		#endregion

		#region Properties

		/// <summary>
		///		Источник который эагерафит получение значения.
		/// </summary>
		protected IValueSource<TValue> InnerValueSource { get; }

		/// <inheritdoc />
		public override TValue Value => GetValue();
		
		#endregion
		
		#region Methods

		private void OnInnerValueSourceInvalidated()
		{
			// The inner value is pulled as soon as it is invalidated; listeners are told only when
			// Equals shows it changed.
			SetValue(InnerValueSource.Value);
		}

		private TValue GetValue()
		{
			// A read takes the inner value and leaves the cache to the Invalidated handler, which
			// compares against it and tells listeners of the change.
			return InnerValueSource.Value;
		}

		private void SetValue(TValue value)
		{
			if (Equals(_value, value))
			{
				return;
			}

			_value = value;
			Invalidate();
		}

		/// <inheritdoc />
		public virtual void Dispose()
		{
			InnerValueSource.Invalidated -= OnInnerValueSourceInvalidated;
		}
		
		#endregion
	}
}
