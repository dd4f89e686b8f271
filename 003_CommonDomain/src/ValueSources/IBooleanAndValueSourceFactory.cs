/*
 * Combines several boolean value sources into one; the disposing variant takes per-dependency
 * sources.
 */
namespace Common.Domain.ValueSources
{
    public interface IBooleanAndValueSourceFactory
    {
        IValueSourcePerDependency<bool> CreateDisposing(params IValueSourcePerDependency<bool>[] valueSources);
        IValueSourcePerDependency<bool> Create(params IValueSource<bool>[] valueSources);
    }
}
