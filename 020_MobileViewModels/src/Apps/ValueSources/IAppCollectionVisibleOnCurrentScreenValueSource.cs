/*
 * Types whether the app collection is visible on the current screen as a boolean value source.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.ValueSources
{
    public interface IAppCollectionVisibleOnCurrentScreenValueSource : IValueSource<bool>
    {
    }
}
