/*
 * Wraps an INotifyUpdatedEvent source in other objects: a subscription whose Task can be awaited,
 * a disposable ready-status provider driven by a predicate, and an eager value source computed by
 * a selector. The object types themselves decide how updates are observed.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Equality;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Extensions
{
    public static class NotifyUpdatedEventExtensions
    {
         /// <summary>
         /// Each call creates a new subscription and returns only its Task, so the caller holds no
         /// reference to the subscription itself.
         /// </summary>
         public static Task AwaitUpdatedEventAsync(this INotifyUpdatedEvent updatedEventSource, IPublicCancellationToken cancellationToken)
         {
             return new NotifyUpdatedEventSubscription(updatedEventSource, cancellationToken).Task;
         }

        /// <summary>
        /// The result is disposable, so the caller owns it and must dispose it when done.
        /// </summary>
        public static IDisposableReadyStatusProviderExtended CreateReadyStatusProviderFromUpdatedEvent<T>(this T updatedEventSource, System.Func<T, bool> isReadyFunc)
            where T: INotifyUpdatedEvent
        {
            return new ReadyStatusProviderFromUpdatedEventSubscription<T>(updatedEventSource, isReadyFunc);
        }

        public static IValueSourcePerDependency<TValue> CreateValueSourceFromUpdatedEvent<T, TValue>(this T updatedEventSource, System.Func<T, TValue> valueFunc) 
            where T : INotifyUpdatedEvent
        {
            var valueSoure = new UpdatedEventValueSource<T, TValue>(updatedEventSource, valueFunc);

            // Only the AsEager wrapper is returned, not the UpdatedEventValueSource it wraps.
            return valueSoure.AsEager();
        }
    }
}
