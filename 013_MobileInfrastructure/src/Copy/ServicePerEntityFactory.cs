/*
 * Shares one underlying service per entity key while handing each Create caller its own proxy.
 * Create reuses or builds the service, wraps it in a subclass-made proxy that carries
 * DisposeServiceIfNeeded as its dispose callback, and records the proxy. When a proxy reports
 * disposal, the shared service is disposed only once no recorded proxy for the same key remains.
 * Construction and Create assert the main thread.
 */
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Infrastructure.Copy
{
    [Obsolete("Use ReferenceCounter instead. See SymbolStatusOptimizedValueSourceFactory as example")]
    public abstract class ServicePerEntityFactory<TEntity, TEntityKey, TService, TServiceProxy>
        where TEntity : class
        where TService : class, IDisposable
        where TServiceProxy : class, TService, IDisposable
    {
        private readonly Dictionary<TEntityKey, TService> _entityKeyServiceMap = new Dictionary<TEntityKey, TService>();
        private readonly List<TServiceProxy> _proxyInstances = new List<TServiceProxy>();

        protected ServicePerEntityFactory()
        {
            ThreadAssert.IsMain();
        }

        [NotNull]
        public TService Create([NotNull] TEntity entity)
        {
            ThreadAssert.IsMain();

            var service = CreateServiceIfNeeded(entity);
            var serviceProxy = CreateServiceProxy(entity, service, DisposeServiceIfNeeded);
            // Recorded so DisposeServiceIfNeeded can tell whether other proxies still use this
            // key.
            _proxyInstances.Add(serviceProxy);

            return serviceProxy;
        }

        private TService CreateServiceIfNeeded(TEntity entity)
        {
            var entityId = GetEntityKey(entity);

            TService service;
            if (_entityKeyServiceMap.TryGetValue(entityId, out service))
                return service;

            service = CreateService(entity);

            _entityKeyServiceMap.Add(entityId, service);

            return service;
        }

        private void DisposeServiceIfNeeded(TServiceProxy serviceProxy)
        {
            var entity = GetEntityByProxy(serviceProxy);
            var entityId = GetEntityKey(entity);

            _proxyInstances.Remove(serviceProxy);

            // Example: with two proxies for key 5, disposing the first leaves one match, so the
            // service stays. Disposing the second leaves none, so the service is removed and
            // disposed.
            var allOtherProxyInstances = _proxyInstances.Where(p => GetEntityKey(GetEntityByProxy(p)).Equals(entityId));
            if (allOtherProxyInstances.Any())
                return;

            TService service;
            if (_entityKeyServiceMap.TryGetValue(entityId, out service))
            {
                // Removing the entry lets a later Create for the same key build a new service
                // rather than return the disposed one.
                _entityKeyServiceMap.Remove(entityId);
                service.Dispose();
            }
        }

        protected abstract TService CreateService(TEntity entity);
        [NotNull]
        protected abstract TEntity GetEntityByProxy([NotNull] TServiceProxy serviceProxy);
        protected abstract TEntityKey GetEntityKey([NotNull] TEntity entity);
        [NotNull]
        protected abstract TServiceProxy CreateServiceProxy([NotNull] TEntity entity, [NotNull] TService service, [NotNull] Action<TServiceProxy> disposeAction);
    }
}
