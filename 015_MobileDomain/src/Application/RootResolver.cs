/*
 * Static process-wide holder of the IComponentContextResolver, plus a task that completes when
 * Initialize runs, so code can await setup.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Application;

namespace Mobile.Domain.Application
{
    public static class RootResolver
    {
        public static IComponentContextResolver Instance;

        private static TaskCompletionSource<object> _initializedCompletionSource = new TaskCompletionSource<object>();

        public static Task InitializedTask => _initializedCompletionSource.Task;

        public static void Initialize(IComponentContextResolver componentContextResolver)
        {
            // A second Initialize without CleanUp throws, which also keeps SetResult from being
            // called twice on one source.
            if (Instance != null)
                throw new InvalidOperationException("Resolver was already set");
            Instance = componentContextResolver;
            _initializedCompletionSource.SetResult(null);
        }

        public static void CleanUp()
        {
            // A fresh source replaces the old one, so a task read from InitializedTask before
            // CleanUp is not completed by a later Initialize.
            _initializedCompletionSource = new TaskCompletionSource<object>();
            Instance = null;
        }
    }
}
