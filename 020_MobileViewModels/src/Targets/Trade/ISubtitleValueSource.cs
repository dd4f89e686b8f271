/*
 * A per dependency value source of string that declares nothing further.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Targets.Trade
{
    public interface ISubtitleValueSource : IValueSourcePerDependency<string>
    {
    }
}
