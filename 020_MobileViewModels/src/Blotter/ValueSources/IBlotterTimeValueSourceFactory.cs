/*
 * Creates a per-dependency string value source for one given blotter item.
 */
using Common.Domain.ValueSources;
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Blotter.ValueSources
{
    public interface IBlotterTimeValueSourceFactory
    {
        IValueSourcePerDependency<string> Create(IBlotterItem item);
    }
}
