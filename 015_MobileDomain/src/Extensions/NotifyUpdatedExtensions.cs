/*
 * Attaches a handler to an Updated event and returns a disposable that detaches the same handler,
 * so the subscription lasts as long as the returned object.
 */
using System;
using Common.Domain.Equality;
using Core.Framework.Extension.Disposables;

namespace Mobile.Domain.Extensions
{
    public static class NotifyUpdatedExtensions
    {
        public static IDisposable SubscribeUpdated(this INotifyUpdated rule, Action onUpdatedAction)
        {
            rule.Updated += onUpdatedAction;
            var subscription = new DisposableObject();
            subscription.WhenDisposed(() => rule.Updated -= onUpdatedAction);
            return subscription;
        }
    }
}
