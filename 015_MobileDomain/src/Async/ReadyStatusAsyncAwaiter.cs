/*
 * Waits until every given IReadyStatusProvider reports IsReady, awaiting each provider's
 * ReadyAsync one after another and repeating the whole pass while any provider is still not ready
 * afterwards.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Async
{
    public static class ReadyStatusAsyncAwaiter
    {
        [Obsolete]
        public static async Task ReadyAsync(CancellationToken cancellationToken, params IReadyStatusProvider[] providers)
        {
            // The recheck catches a provider that turned not ready again while later ones were
            // awaited; with an empty array, All returns true and one empty pass returns at once.
            do
            {
                foreach (var provider in providers)
                    await provider.ReadyAsync(cancellationToken);
            }
            while (!providers.All(provider => provider.IsReady));
        }

        /// <summary>
        /// Same loop as the obsolete overload, taking IPublicCancellationToken instead of
        /// CancellationToken.
        /// </summary>
        public static async Task ReadyAsync(IPublicCancellationToken cancellationToken, params IReadyStatusProvider[] providers)
        {
            do
            {
                foreach (var provider in providers)
                    await provider.ReadyAsync(cancellationToken);
            }
            while (!providers.All(provider => provider.IsReady));
        }
    }
}
