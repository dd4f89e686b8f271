// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Platform.Core
{
    public static class MvxObjectExtensions
    {
        /// <summary>
        /// Disposes the object when it is disposable; anything else, and null, is left alone.
        /// </summary>
        public static void DisposeIfDisposable(this object thing)
        {
            (thing as IDisposable)?.Dispose();
        }
    }
}
