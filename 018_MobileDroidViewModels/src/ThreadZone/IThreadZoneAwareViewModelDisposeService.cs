/*
 * Takes a non-null navigatable view model and disposes it if it is disposable.
 */
using JetBrains.Annotations;
using Mobile.ViewModels;

namespace Mobile.Droid.ViewModels.ThreadZone
{
    [UsedImplicitly]
    public interface IThreadZoneAwareViewModelDisposeService
    {
        void DisposeIfDisposable([NotNull] INavigatableViewModel viewModel);
    }
}
