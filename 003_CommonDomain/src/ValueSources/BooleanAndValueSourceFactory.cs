using Common.Domain.Listeners;
using Core.Container.Attributes;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Фабрика источников значений <see cref="bool"/>, который получает результат AND от <see cref="IValueSource{bool}"/>.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IBooleanAndValueSourceFactory))]
	public class BooleanAndValueSourceFactory : IBooleanAndValueSourceFactory
	{
		/// <inheritdoc />
		public IValueSourcePerDependency<bool> CreateDisposing(params IValueSourcePerDependency<bool>[] valueSources)
		{
			// The returned source takes ownership of the given sources and disposes them along
			// with itself.
			return new DisposingBooleanAndValueSource(valueSources);
		}

		/// <inheritdoc />
		public IValueSourcePerDependency<bool> Create(params IValueSource<bool>[] valueSources)
		{
			// The given sources stay owned by the caller and are not disposed with the result.
			return new BooleanAndValueSource(valueSources);
		}
	}
}
