using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Декоратор источника значения <see cref="IValueSourcePerDependency{TValue}"/>, которые эагерафит получение значения.
	/// </summary>
	public class EagerValueSourcePerDependencyDecorator<TValue> : EagerValueSourceDecorator<TValue>
	{
		/// <summary>
		///		Создать объект <see cref="EagerValueSourcePerDependencyDecorator{T}"/>.
		/// </summary>
		/// <param name="innerValueSource"> Источник который эагерафит получение значения. </param>
		public EagerValueSourcePerDependencyDecorator(IValueSourcePerDependency<TValue> innerValueSource, ThreadKind threadKind = default) : base(innerValueSource, threadKind)
		{
		}

		/// <inheritdoc />
		public override void Dispose()
		{
			((IValueSourcePerDependency<TValue>)InnerValueSource).Dispose();
			// The inner source is disposed first, and then the base unsubscribes from it.
			base.Dispose();
		}
	}
}
