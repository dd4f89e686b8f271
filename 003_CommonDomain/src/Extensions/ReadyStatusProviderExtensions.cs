/*
 * Helpers over IReadyStatusProvider: run an action once the provider is ready, read a negated
 * IsReady, and guard with an exception when not ready.
 */
using System;
using System.Threading;
using Common.Domain.Application.Ready;

namespace Common.Domain.Extensions
{
    public static class ReadyStatusProviderExtensions
    {
        public static void InvokeOnceWhenReady(this IReadyStatusProvider readyStatusProvider, Action action, CancellationToken cancellationToken)
        {
            if (readyStatusProvider.IsReady)
            {
                // When the provider is already ready, the action runs synchronously and nothing is
                // subscribed.
                action();
                return;
            }

            var registration = new CancellationTokenRegistration();

            Action onIsReadyChanged = null;
            // The handler removes itself and disposes the cancellation registration before running
            // the action, so the action runs at most once.
            onIsReadyChanged = () =>
            {
                readyStatusProvider.IsReadyChanged -= onIsReadyChanged;
                registration.Dispose();

                action();
            };

            readyStatusProvider.IsReadyChanged += onIsReadyChanged;

            // Cancellation only unsubscribes, and the action never runs; if the token is already
            // cancelled, Register runs this callback at once.
            registration = cancellationToken.Register(() =>
            {
                readyStatusProvider.IsReadyChanged -= onIsReadyChanged;
                registration.Dispose();
            });
        }

        public static bool IsNotReady(this IReadyStatusProvider readyStatusProvider)
        {
            return !readyStatusProvider.IsReady;
        }

        public static void ThrowInvalidOperationExceptionIfNotReady(this IReadyStatusProvider readyStatusProvider, string providerName)
        {
            if (!readyStatusProvider.IsReady)
            {
                throw new InvalidOperationException(providerName + " is not Ready");
            }
        }
    }
}
