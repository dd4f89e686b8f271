using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Базовый класс потребителя источника значения.
	/// </summary>
	/// <typeparam name="TValue"> Тип значения. </typeparam>
	public abstract class ValueSourcePerDependency<TValue> : ValueSource<TValue>, IValueSourcePerDependency<TValue>
	{
		/// <summary>
		///		Создать объект <see cref="ValueSourcePerDependency{T}"/>.
		/// </summary>
		protected ValueSourcePerDependency(ThreadKind threadKind = default) : base(threadKind) { }

		/// <inheritdoc />
		public virtual void Dispose() { }
	}
}
