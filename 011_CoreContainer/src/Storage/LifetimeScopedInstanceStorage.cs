/*
 * Routes instance requests to one of four InstanceStorage buckets chosen by lifetime (single or
 * per lifetime scope) and ownership (container or external), and creates per-dependency instances
 * directly without caching. A child storage reuses the parent's two singleton buckets as the same
 * objects but gets empty clones of the two per-scope buckets, so singletons are shared across the
 * scope tree while per-scope instances start fresh in each child. Only container-owned buckets are
 * disposed, and singletons only by the root.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.EventArgs;
using Core.Container.Events;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Storage
{
	public class LifetimeScopedInstanceStorage : IScopedInstanceStorage
	{
		private readonly LifetimeScopeKind _lifetimeScopeKind;
		private readonly IInstanceEventsMediator _instanceEventsMediator;

		private readonly IInstanceStorage _ownedSingleInstanceStorage;
		private readonly IInstanceStorage _notOwnedSingleInstanceStorage;
		private readonly IInstanceStorage _ownedAndInheritedInstanceStorage;
		private readonly IInstanceStorage _notOwnedAndInheritedInstanceStorage;

		/// <summary>
		/// Counts give the predefined slot sizes of the four buckets, in the order owned single,
		/// external single, owned per-scope, external per-scope.
		/// </summary>
		public LifetimeScopedInstanceStorage(LifetimeScopeKind lifetimeScopeKind,
			int ownedSingleInstanceCount, int notOwnedSingleInstanceCount, int ownedLifetimeScopeInstanceCount, int notOwnedLifetimeScopeInstanceCount, IInstanceEventsMediator instanceEventsMediator)
			: this(
				lifetimeScopeKind,
				new InstanceStorage(lifetimeScopeKind, ownedSingleInstanceCount, instanceEventsMediator), new InstanceStorage(lifetimeScopeKind, notOwnedSingleInstanceCount, instanceEventsMediator),
				new InstanceStorage(lifetimeScopeKind, ownedLifetimeScopeInstanceCount, instanceEventsMediator), new InstanceStorage(lifetimeScopeKind, notOwnedLifetimeScopeInstanceCount, instanceEventsMediator),
				instanceEventsMediator)
		{
			_lifetimeScopeKind = lifetimeScopeKind;
		}

		private LifetimeScopedInstanceStorage(LifetimeScopeKind lifetimeScopeKind,
			IInstanceStorage ownedSingleInstanceStorage, IInstanceStorage notOwnedSingleInstanceStorage, IInstanceStorage ownedAndInheritedInstanceStorage, IInstanceStorage notOwnedAndInheritedInstanceStorage, IInstanceEventsMediator instanceEventsMediator)
		{
			_lifetimeScopeKind = lifetimeScopeKind;
			_ownedSingleInstanceStorage = ownedSingleInstanceStorage;
			_notOwnedSingleInstanceStorage = notOwnedSingleInstanceStorage;
			_ownedAndInheritedInstanceStorage = ownedAndInheritedInstanceStorage;
			_notOwnedAndInheritedInstanceStorage = notOwnedAndInheritedInstanceStorage;
			_instanceEventsMediator = instanceEventsMediator;
		}

		/// <summary>
		/// Each scope disposes its own owned per-scope instances; owned singletons live in storage
		/// shared by every child, so only the root disposes them. Externally owned buckets are not
		/// disposed here.
		/// </summary>
		public void DisposeOwnedInstances()
		{
			_ownedAndInheritedInstanceStorage.DisposeInstances();

			if (_lifetimeScopeKind == LifetimeScopeKind.Root)
				_ownedSingleInstanceStorage.DisposeInstances();
		}

		/// <summary>
		/// Children are always Inner, even when created from another child.
		/// </summary>
		public IScopedInstanceStorage CreateChildStorage()
		{
			return new LifetimeScopedInstanceStorage(LifetimeScopeKind.Inner,
				_ownedSingleInstanceStorage,
				_notOwnedSingleInstanceStorage,
				_ownedAndInheritedInstanceStorage.CreateEmptyClone(LifetimeScopeKind.Inner),
				_notOwnedAndInheritedInstanceStorage.CreateEmptyClone(LifetimeScopeKind.Inner), 
				_instanceEventsMediator);
		}

		public object GetOrCreateInstance(IResolutionContext resolutionContext, InstanceKey instanceKey, IDependencyFactory dependencyFactory)
		{
			switch (instanceKey.InstanceKind)
			{
				case InstanceKind.Single:
					// Example: a Single key owned by the container goes to the shared owned
					// singleton bucket, so every scope in the tree gets the same object for it.
					if (instanceKey.Owned == Owned.ByContainer) return _ownedSingleInstanceStorage.GetOrCreateInstance(resolutionContext, instanceKey, dependencyFactory);
					if (instanceKey.Owned == Owned.Externally) return _notOwnedSingleInstanceStorage.GetOrCreateInstance(resolutionContext, instanceKey, dependencyFactory);
					break;
				case InstanceKind.PerLifetimeScope:
					if (instanceKey.Owned == Owned.ByContainer) return _ownedAndInheritedInstanceStorage.GetOrCreateInstance(resolutionContext, instanceKey, dependencyFactory);
					if (instanceKey.Owned == Owned.Externally) return _notOwnedAndInheritedInstanceStorage.GetOrCreateInstance(resolutionContext, instanceKey, dependencyFactory);
					break;
				// Per-dependency instances are built fresh on every call and never stored, with
				// the same will-create and did-create events as cached creation; only externally
				// owned ones are accepted.
				case InstanceKind.PerDependency:
					if (instanceKey.Owned == Owned.ByContainer) throw new NotSupportedException("Instances per dependency owned by container are not supported");
					if (instanceKey.Owned == Owned.Externally)
					{
						var willCreateInstance = new WillCreateInstanceEventArgs(instanceKey.ObjectType, instanceKey.FeatureKey, instanceKey.InstanceKind, _lifetimeScopeKind);
						_instanceEventsMediator.RaiseWillCreateInstance(willCreateInstance);
						var result = dependencyFactory.Create(resolutionContext.GetComponentContextForScope(InstanceKind.PerDependency));
						_instanceEventsMediator.RaiseDidCreateInstance(instanceKey.ObjectType);
						return result;
					}
					break;
			}

			// Reached for an Owned or InstanceKind value not handled above.
			throw new ArgumentOutOfRangeException(nameof(instanceKey.IndexKind), instanceKey.IndexKind, null);
		}
	}
}
