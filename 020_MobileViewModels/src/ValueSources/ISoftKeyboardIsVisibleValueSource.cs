/*
 * A bool value source with a type of its own, so consumers can request this one.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources
{
    public interface ISoftKeyboardIsVisibleValueSource : IValueSource<bool>
    {
    }
}
