// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Platform.Core
{
    /// <summary>
    /// Raises an event delegate when it has subscribers.
    /// </summary>
    public static class MvxDelegateExtensionMethods
    {
        public static void Raise(this EventHandler eventHandler, object sender)
        {
            eventHandler?.Invoke(sender, EventArgs.Empty);
        }

        public static void Raise<T>(this EventHandler<T> eventHandler, object sender, T value)
        {
            eventHandler?.Invoke(sender, value);
        }
    }
}
