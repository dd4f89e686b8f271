/*
 * Runs an action on the main thread once a resolver is initialized, and creates services through
 * factories resolved from a container. ExecuteInMainThreadWhenInitialized either dispatches the
 * action at once through IMainThreadDispatcher or leaves a one-shot ResolverSubscription on
 * InitializedEvent, which runs the action when initialization completes.
 */
using System;
using System.Threading;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Core.Framework.Extension.Extensions {
    public static class ResolverExtensions {
        public static void ExecuteInMainThreadWhenInitialized(this IResolver resolver, Action action, CancellationToken cancellationToken) {
            bool resolverInitialized;

            // Checking IsInitialized and subscribing under one initialization lock keeps the two
            // steps together for any other code that takes that lock.
            using (resolver.LockInitialization()) {
                resolverInitialized = resolver.IsInitialized;

                if (!resolverInitialized) {
                    ResolverSubscription resolverSubscription = new ResolverSubscription(resolver, action, cancellationToken);
                    resolver.InitializedEvent += resolverSubscription.OnResolverInitialized;
                }
            }

            // Dispatch happens after the lock is released; the action is queued asynchronously at
            // Middle priority with the caller's token.
            if (resolverInitialized) {
                resolver.Resolve<IMainThreadDispatcher>().ExecuteAsync(action, DispatcherPriority.Middle, cancellationToken);
            }
        }

        public static void ExecuteInMainThreadWhenInitialized(this IResolver resolver, Action action, IPublicCancellationToken cancellationToken) {
            resolver.ExecuteInMainThreadWhenInitialized(action, cancellationToken.SystemThreadingToken);
        }

        private class ResolverSubscription {
            private readonly Action _action;
            private readonly CancellationToken _cancellationToken;
            private readonly IResolver _resolver;

            public ResolverSubscription(IResolver resolver, Action action, CancellationToken cancellationToken) {
                _resolver = resolver;
                _action = action;
                _cancellationToken = cancellationToken;
            }

            /// <summary>
            /// In the waiting path, the action runs synchronously inside the event handler, which
            /// asserts that it is on the main thread.
            /// </summary>
            public void OnResolverInitialized() {
                ThreadAssert.IsMain();
                // Unsubscribing first makes the subscription one-shot and lets the resolver drop
                // its reference to it.
                _resolver.InitializedEvent -= OnResolverInitialized;

                // Cancellation is checked only here, when the event fires; a cancelled token does
                // not unsubscribe earlier.
                if (!_cancellationToken.IsCancellationRequested) {
                    _action();
                }
            }
        }

        public static TService Create<TService>(this IComponentContext context) {
            // Each Create overload resolves the factory whose type arguments are its parameter
            // types in order, followed by TService, then passes the parameters on.
            return context.Resolve<IFactory<TService>>().Create();
        }

        public static TService Create<T, TService>(this IComponentContext context, T parameter) {
            return context.Resolve<IFactory<T, TService>>().Create(parameter);
        }

        public static TService Create<T1, T2, TService>(this IComponentContext context, T1 parameter1, T2 parameter2) {
            return context.Resolve<IFactory<T1, T2, TService>>().Create(parameter1, parameter2);
        }

        public static TService Create<T1, T2, T3, T4, TService>(this IComponentContext context, T1 parameter1, T2 parameter2, T3 parameter3, T4 parameter4) {
            return context.Resolve<IFactory<T1, T2, T3, T4, TService>>().Create(parameter1, parameter2, parameter3, parameter4);
        }
    }
}
