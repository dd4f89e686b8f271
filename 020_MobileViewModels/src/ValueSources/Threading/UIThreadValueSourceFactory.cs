/*
 * Shared container instance that hands out UIThreadValueSource wrappers, all using the same two
 * injected dispatchers. The second overload builds the main-thread source by calling the given
 * function with the static Resolver.Instance and then wraps the result through the first overload.
 */
using System;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.ValueSources.Threading
{
    [Export(InstanceKind.Single, typeof(IUIThreadValueSourceFactory))]
    public class UIThreadValueSourceFactory : IUIThreadValueSourceFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public UIThreadValueSourceFactory(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public IUIThreadValueSource<T> Create<T>(IValueSource<T> mainThreadValueSource)
        {
            return new UIThreadValueSource<T>(mainThreadValueSource, _mainThreadDispatcher, _uiThreadDispatcher);
        }

        public IUIThreadValueSource<T> Create<T>(Func<IResolver, IValueSource<T>> mainThreadValueSourceFactory)
        {
            // The factory function runs at once on the calling thread, not on the main-thread
            // dispatcher. Only the wrapper's subscription and first read are queued there.
            return Create(mainThreadValueSourceFactory(Resolver.Instance));
        }
    }
}
