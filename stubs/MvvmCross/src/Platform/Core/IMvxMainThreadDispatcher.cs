// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Platform.Core
{
    /// <summary>
    /// Runs an action on the UI thread; the platform setup provides it.
    /// </summary>
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);
    }
}
