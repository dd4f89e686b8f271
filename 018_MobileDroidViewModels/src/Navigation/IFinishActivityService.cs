/*
 * Exposes a single call that finishes the last Android activity.
 */
using JetBrains.Annotations;

namespace Mobile.Droid.ViewModels.Navigation
{
    [UsedImplicitly]
    public interface IFinishActivityService
    {
        void FinishLastActivity();
    }
}
