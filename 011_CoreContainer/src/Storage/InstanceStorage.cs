/*
 * Caches one instance per key for a single lifetime bucket. Build-time keys index a fixed array of
 * holders sized at construction, runtime keys get holders lazily from a concurrent dictionary;
 * either way creation goes through a per-holder lock that raises the mediator's will-create and
 * did-create events around the factory call and catches re-entrant creation of the same holder.
 */
using System;
using System.Collections.Concurrent;
using Core.Container.Attributes;
using Core.Container.Creation;
using Core.Container.EventArgs;
using Core.Container.Events;
using Core.Container.Extensions;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Storage
{
	public class InstanceStorage : IInstanceStorage
	{
		private readonly LifetimeScopeKind _lifetimeScopeKind;
		private readonly IInstanceEventsMediator _instanceEventsMediator;
		private readonly InstanceHolder[] _predefinedInstances;
		private readonly ConcurrentDictionary<InstanceKey, InstanceHolder> _runtimeInstances;

		public InstanceStorage(LifetimeScopeKind lifetimeScopeKind, int predefinedInstanceCount, IInstanceEventsMediator instanceEventsMediator)
		{
			_lifetimeScopeKind = lifetimeScopeKind;
			_instanceEventsMediator = instanceEventsMediator;
			_predefinedInstances = new InstanceHolder[predefinedInstanceCount];
			_runtimeInstances = new ConcurrentDictionary<InstanceKey, InstanceHolder>();

			for (var i = 0; i < predefinedInstanceCount; i++)
				_predefinedInstances[i] = new InstanceHolder();
		}

		public object GetOrCreateInstance(IResolutionContext resolutionContext, InstanceKey instanceKey, IDependencyFactory dependencyFactory)
		{
			InstanceHolder holder;

			switch (instanceKey.IndexKind)
			{
				// Index must be within 0 to predefinedInstanceCount - 1; anything else throws
				// IndexOutOfRangeException.
				case IndexKind.BuildTime: holder = _predefinedInstances[instanceKey.Index]; break;
				case IndexKind.Runtime: holder = _runtimeInstances.GetOrAdd(instanceKey, key => new InstanceHolder()); break;
				default: throw new ArgumentOutOfRangeException(nameof(instanceKey.IndexKind), instanceKey.IndexKind, null);
			}

			return GetOrCreateInstance(resolutionContext, instanceKey, dependencyFactory, holder);
		}

		private object GetOrCreateInstance(IResolutionContext resolutionContext, InstanceKey instanceKey,
			IDependencyFactory dependencyFactory, InstanceHolder holder)
		{
			var mediator = _instanceEventsMediator;

			// Unlocked fast path; the check is repeated under the lock because another thread may
			// have finished creation in the meantime.
			if (holder.Instance != null)
				return holder.Instance;

			lock (holder)
			{
				if (holder.Instance != null)
					return holder.Instance;

				// Monitor locks are reentrant, so a factory that resolves this same key on the
				// same thread arrives here with IsCreating still true; another thread would wait
				// on the lock instead.
				if (holder.IsCreating)
					throw new CircularDependencyException("Circular dependency detected");

				holder.IsCreating = true;

				try
				{
					return GetOrCreateInstanceWithoutLocking(resolutionContext, instanceKey, dependencyFactory, holder, mediator);
				}
				finally
				{
					// Reset even when the factory throws, so a later call can try again.
					holder.IsCreating = false;
				}
			}
		}

		private object GetOrCreateInstanceWithoutLocking(
			IResolutionContext resolutionContext, InstanceKey instanceKey, IDependencyFactory dependencyFactory,
			InstanceHolder holder, IInstanceEventsMediator mediator)
		{
			var willCreateInstance = new WillCreateInstanceEventArgs(instanceKey.ObjectType, instanceKey.FeatureKey, instanceKey.InstanceKind, _lifetimeScopeKind);
			mediator.RaiseWillCreateInstance(willCreateInstance);
			// A null result leaves the holder empty, so the next call runs the factory again.
			holder.Instance = dependencyFactory.Create(resolutionContext.GetComponentContextForScope(instanceKey.InstanceKind));
			mediator.RaiseDidCreateInstance(instanceKey.ObjectType);

			return holder.Instance;
		}

		public void DisposeInstances()
		{
			foreach (var holder in _predefinedInstances)
				holder.Instance.DisposeIfDisposable();

			foreach (var holder in _runtimeInstances.Values)
				holder.Instance.DisposeIfDisposable();
		}

		/// <summary>
		/// Same slot count and mediator, new empty holders tagged with the given scope kind.
		/// </summary>
		public IInstanceStorage CreateEmptyClone(LifetimeScopeKind lifetimeScopeKind)
		{
			return new InstanceStorage(lifetimeScopeKind, _predefinedInstances.Length, _instanceEventsMediator);
		}

		private class InstanceHolder
		{
			public object Instance;
			public bool IsCreating;
		}
	}
}
