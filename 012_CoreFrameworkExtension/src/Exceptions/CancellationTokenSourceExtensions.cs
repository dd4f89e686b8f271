/*
 * Cancels a source and then disposes it. If a registered callback throws, Cancel raises an
 * AggregateException and Dispose is not reached.
 */
using System.Threading;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Exceptions
{
    public static class CancellationTokenSourceExtensions
    {
        public static void CancelAndDispose([NotNull] this CancellationTokenSource cancellationTokenSource)
        {
            cancellationTokenSource.Cancel();
            cancellationTokenSource.Dispose();
        }
    }
}
