using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Exceptions;

namespace Core.Framework.Extension.Application
{
    /// <summary>
    /// Static access to the main container for code the container does not create. Resolving
    /// before Initialize throws NotInitializedException; a later Initialize replaces the container.
    /// </summary>
    public class Resolver : IResolver
    {
        public static readonly Resolver Instance = new Resolver();

        private readonly object _initializationLock = new object();
        private readonly TaskCompletionSource<object> _initializedSource =
            new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
        private volatile IComponentContext _componentContext;

        public Task InitializedTask => _initializedSource.Task;

        public bool IsInitialized => _componentContext != null;

        public event Action InitializedEvent;

        /// <summary>
        /// While the returned lock is held, Initialize waits, so IsInitialized cannot change
        /// between a check and a subscription to InitializedEvent.
        /// </summary>
        public IDisposable LockInitialization()
        {
            Monitor.Enter(_initializationLock);
            return new RelayDisposable(() => Monitor.Exit(_initializationLock));
        }

        /// <summary>
        /// InitializedEvent is raised on the calling thread, after the lock is released.
        /// </summary>
        public void Initialize(IComponentContext componentContext)
        {
            if (componentContext == null)
            {
                throw new ArgumentNullException(nameof(componentContext));
            }

            lock (_initializationLock)
            {
                _componentContext = componentContext;
            }

            _initializedSource.TrySetResult(null);
            InitializedEvent?.Invoke();
        }

        public TService Resolve<TService>()
        {
            return GetComponentContext().Resolve<TService>();
        }

        public object Resolve(Type serviceType)
        {
            return GetComponentContext().Resolve(serviceType);
        }

        public TService Create<TService>()
        {
            return GetComponentContext().Create<TService>();
        }

        private IComponentContext GetComponentContext()
        {
            var componentContext = _componentContext;
            if (componentContext == null)
            {
                throw new NotInitializedException("Resolver is used before Initialize");
            }

            return componentContext;
        }
    }
}
