/*
 * Adds to the account form a thread-safe boolean source that controls whether the leverage info
 * message is visible.
 */
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Login.Live
{
    public interface ICreateLiveAccountFormViewModel : ICreateAccountFormViewModel
    {
        IThreadSafeValueSourceViewModel<bool> IsLeverageInfoMessageVisible { get; }
    }
}
