/*
 * Shared core of the root and nested scopes: resolves services through the scoped component
 * registry, acts as its own resolution context for registrations, and tracks the child scopes it
 * begins. Each scope registers itself as IComponentContext and ILifetimeScope, so resolving those
 * yields the scope that was asked. Resolves, lookups and BeginLifetimeScope check the disposed
 * flag first; disposing tears down the registry, this scope's owned instances and then any child
 * scopes still alive. Subclasses decide how a child is built and which component context an
 * instance kind is created in.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Events;
using Core.Container.Extensions;
using Core.Container.Registration;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ResolutionContext.Parameters;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Storage;

namespace Core.Container
{
	public abstract class LifetimeScope : ILifetimeScope, IResolutionContext
	{
		protected readonly IScopedInstanceStorage _instanceStorage;
		protected readonly List<IComponentContext> FallbackContexts;
		protected readonly IInstanceEventsMediator InstanceEventsMediator;
		protected readonly InstanceServiceSource SelfInstanceSource;
		/// <summary>
		/// Children started by BeginLifetimeScope that are not yet disposed; entries leave through
		/// OnInnerLifetimeScopeDisposed.
		/// </summary>
		private readonly List<ILifetimeScope> _activeChildLifetimeScopes = new List<ILifetimeScope>();

		public LifetimeScope(IScopedComponentRegistry componentRegistry, IScopedInstanceStorage instanceStorage,
			IAggregatedDynamicRegistrationSource dynamicRegistrationSource, IInstanceEventsMediator instanceEventsMediator,
			List<IComponentContext> fallbackContexts)
		{
			_instanceStorage = instanceStorage;
			DynamicRegistrationSource = dynamicRegistrationSource;
			ComponentRegistry = componentRegistry;
			InstanceEventsMediator = instanceEventsMediator;
			FallbackContexts = fallbackContexts;
			SelfInstanceSource = new InstanceServiceSource(this);

			ComponentRegistry.OverrideComponentRegistrationForThisScope(typeof(IComponentContext))
						 .AddServiceSource(SelfInstanceSource);

			ComponentRegistry.OverrideComponentRegistrationForThisScope(typeof(ILifetimeScope))
						 .AddServiceSource(SelfInstanceSource);
		}

		public IScopedComponentRegistry ComponentRegistry { get; }
		public IAggregatedDynamicRegistrationSource DynamicRegistrationSource { get; }

		public object Resolve(Type serviceType)
		{
			EnsureLifetimeScopeNotDisposed(serviceType);
			return ResolveService(serviceType, this);
		}

		public object[] ResolveAll(Type serviceType)
		{
			EnsureLifetimeScopeNotDisposed(serviceType);
			var registration = ComponentRegistry.GetOrCreateRegistration(serviceType);
			return registration.ResolveAll(this, this);
		}

		public object Resolve(Type serviceType, IParametersProvider parametersProvider)
		{
			EnsureLifetimeScopeNotDisposed(serviceType);
			// Parameters travel with a wrapping context, so component contexts handed to factories
			// during this resolve carry the same provider.
			return ResolveService(serviceType, new ResolutionContextWithParameters(this, parametersProvider));
		}

		public bool HasService(Type serviceType)
		{
			EnsureLifetimeScopeNotDisposed(serviceType);
			var registration = ComponentRegistry.GetOrCreateRegistration(serviceType);
			return registration.HasAnyServiceSource(this);
		}

		public ILifetimeScope BeginLifetimeScope()
		{
			EnsureLifetimeScopeNotDisposed();
			var lifetimeScope = CreateChildLifetimeScope();
			// Subscribing before storing lets a child that is disposed on its own drop out of the
			// list.
			lifetimeScope.Disposed += OnInnerLifetimeScopeDisposed;
			_activeChildLifetimeScopes.Add(lifetimeScope);

			return lifetimeScope;
		}

		public abstract IComponentContext GetComponentContextForScope(InstanceKind instanceKind);
		public abstract ILifetimeScope CreateChildLifetimeScope();

		public bool IsDisposed { get; private set; }

		public event Action<ILifetimeScope> Disposed;

		public void Dispose()
		{
			// The flag is set before any teardown, so resolves made while instances are being
			// disposed already fail with LifetimeScopeDisposedException.
			IsDisposed = true;

			OnDisposed();

			Disposed.Raise(this);
		}

		/// <summary>
		/// Fallbacks are tried in list order and the first whose HasService is true wins; with
		/// none, the out value is null and the result false.
		/// </summary>
		public bool TryFindFallbackContext(Type serviceType, out IComponentContext fallbackContext)
		{
			foreach (var context in FallbackContexts)
			{
				if (context.HasService(serviceType))
				{
					fallbackContext = context;
					return true;
				}
			}

			fallbackContext = null;
			return false;
		}

		public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType, out IServiceSource serviceSource)
		{
			return DynamicRegistrationSource.TryFindServiceSource(searchContext, serviceType, out serviceSource);
		}

		public IComponentContext DefaultComponentContext => this;

		public IContextDependentInstanceStorage InstanceStorage => _instanceStorage;

		private void OnInnerLifetimeScopeDisposed(ILifetimeScope lifetimeScope)
		{
			lifetimeScope.Disposed -= OnInnerLifetimeScopeDisposed;
			_activeChildLifetimeScopes.Remove(lifetimeScope);
		}

		private object ResolveService(Type serviceType, IResolutionContext resolutionContext)
		{
			// If the first attempt throws a RuntimeContainerException that carries an
			// empty-registration cause, the same lookup runs a second time; a failure of that
			// second run, or any other exception, propagates.
			try
			{
				return ResolveServiceWithoutNewRegistrations(serviceType, resolutionContext);
			}
			catch (RuntimeContainerException exception)
				when (exception.GetEmptyRegistrationException() != null)
			{
				return ResolveServiceWithoutNewRegistrations(serviceType, resolutionContext);
			}
		}

		private object ResolveServiceWithoutNewRegistrations(Type serviceType, IResolutionContext resolutionContext)
		{
			var registration = ComponentRegistry.GetOrCreateRegistration(serviceType);

			return registration.Resolve(resolutionContext);
		}

		private void EnsureLifetimeScopeNotDisposed(Type serviceType = null)
		{
			if (IsDisposed)
				throw new LifetimeScopeDisposedException($"Can not resolve service {serviceType}, lifetime scope was disposed");
		}

		/// <summary>
		/// Order matters: registry and owned instances are released first, then children; each
		/// child is unsubscribed before its Dispose so its Disposed event does not remove it from
		/// the list while the loop enumerates it, which would make the enumeration throw.
		/// </summary>
		protected virtual void OnDisposed()
		{
			ComponentRegistry.Dispose();
			_instanceStorage.DisposeOwnedInstances();
			
			foreach (var lifetimeScope in _activeChildLifetimeScopes)
			{
				lifetimeScope.Disposed -= OnInnerLifetimeScopeDisposed;
				lifetimeScope.Dispose();
			}

			_activeChildLifetimeScopes.Clear();
		}
	}
}
