/*
 * Reads and writes the kind of app that was last shown.
 */
using Mobile.Domain.Services.App;

namespace Mobile.Droid.ViewModels.Navigation
{
    public interface ILastShownAppPersistenceService
    {
        AppKind AppKind { get; set; }
    }
}
