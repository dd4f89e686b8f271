using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Методы расширения для <see cref="IValueSource{T}"/> и <see cref="ValueSourcePerDependency{TValue}"/>.
	/// </summary>
	public static class ValueSourceExtensions
	{
		/// <summary>
		///		Именовать слой как PerDependency.
		/// </summary>
		/// <param name="valueSource"> Декорируемый источник значения. </param>
		public static IValueSourcePerDependency<TValue> AsPerDependency<TValue>(
			this IValueSource<TValue> valueSource)
		{
			// The decorator's Dispose does nothing, so the wrapped source is never disposed
			// through it.
			return new ValueSourcePerDependencyDecorator<TValue>(valueSource);
		}

		/// <summary>
		///		Жадный способ получения значения.
		/// </summary>
		/// <param name="valueSource"> Декорируемый источник значения. </param>
		/// <returns> Декоратор источника значения. </returns>
		public static IEagerValueSource<TValue> AsEager<TValue>(this IValueSource<TValue> valueSource, ThreadKind threadKind = default)
		{
			// A per-dependency source is disposed together with the eager decorator; other sources
			// stay with their owner.
			if (valueSource is IValueSourcePerDependency<TValue> innerPerDependency)
			{
				return new EagerValueSourcePerDependencyDecorator<TValue>(innerPerDependency, threadKind);
			}

			return new EagerValueSourceDecorator<TValue>(valueSource, threadKind);
		}
	}
}
