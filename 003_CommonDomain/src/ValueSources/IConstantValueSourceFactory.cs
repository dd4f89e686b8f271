/*
 * Declares a factory that wraps one fixed value in a per-dependency value source.
 */
namespace Common.Domain.ValueSources
{
	public interface IConstantValueSourceFactory
	{
		IValueSourcePerDependency<TValue> Create<TValue>(TValue value);
	}
}
