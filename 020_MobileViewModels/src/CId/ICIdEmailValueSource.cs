/*
 * Types the CId email source as a per-dependency value source of strings.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.CId
{
    public interface ICIdEmailValueSource : IValueSourcePerDependency<string>
    {
    }
}
