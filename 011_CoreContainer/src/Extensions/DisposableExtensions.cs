/*
 * Disposes any object that implements IDisposable and silently ignores others, including null.
 */
using System;

namespace Core.Container.Extensions
{
    internal static class DisposableExtensions
    {
        public static void DisposeIfDisposable(this object disposable)
        {
            (disposable as IDisposable)?.Dispose();
        }
    }
}
