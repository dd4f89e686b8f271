/*
 * Factory whose parameterless Create returns a per-dependency string value source.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.CId
{
    public interface ICIdEmailValueSourceFactory
    {
        IValueSourcePerDependency<string> Create();
    }
}
