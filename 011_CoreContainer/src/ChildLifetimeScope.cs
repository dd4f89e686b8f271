/*
 * Nested lifetime scope that keeps per-scope and per-dependency instances local but sends
 * singleton work up to its parent. It is built with a child registry and child storage, plus the
 * parent's shared dynamic sources, event mediator and fallback list, so events and fallbacks reach
 * the whole scope tree.
 */
using Core.Container.Attributes;
using Core.Container.Events;
using Core.Container.Registration;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Storage;
using System.Collections.Generic;

namespace Core.Container
{
	public class ChildLifetimeScope : LifetimeScope
	{
		private readonly LifetimeScope _parentLifetimeScope;

		public ChildLifetimeScope(IScopedComponentRegistry componentRegistry, IScopedInstanceStorage instanceStorage,
			IAggregatedDynamicRegistrationSource dynamicRegistrationSources, IInstanceEventsMediator instanceEventsMediator,
			List<IComponentContext> fallbackContexts, LifetimeScope parentLifetimeScope)
			: base(componentRegistry, instanceStorage, dynamicRegistrationSources, instanceEventsMediator, fallbackContexts)
		{
			_parentLifetimeScope = parentLifetimeScope;
		}

		public override ILifetimeScope CreateChildLifetimeScope()
		{
			return new ChildLifetimeScope(ComponentRegistry.CreateChildComponentRegistry(),
				_instanceStorage.CreateChildStorage(), DynamicRegistrationSource, InstanceEventsMediator, FallbackContexts, this);
		}

		/// <summary>
		/// Any other kind, such as Single, climbs the parent chain to the root container, which
		/// answers for every kind, so singletons are built in the root's context.
		/// </summary>
		public override IComponentContext GetComponentContextForScope(InstanceKind instanceKind)
		{
			if (instanceKind == InstanceKind.PerDependency || instanceKind == InstanceKind.PerLifetimeScope)
				return this;

			return _parentLifetimeScope.GetComponentContextForScope(instanceKind);
		}
	}
}
