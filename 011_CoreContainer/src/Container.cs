/*
 * Root lifetime scope that also serves as IContainer. Besides the self-registrations made by the
 * base class it answers IContainer with itself, lets callers add registrations after construction
 * through Update, and exposes instance-creation events that forward to the event mediator it
 * passes down to child scopes, so handlers added here also see creations in nested scopes.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.EventArgs;
using Core.Container.Events;
using Core.Container.Registration;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Storage;

namespace Core.Container
{
	public class Container : LifetimeScope, IContainer
	{
		public Container(IScopedComponentRegistry componentRegistry, IScopedInstanceStorage instanceStorage,
			IAggregatedDynamicRegistrationSource dynamicRegistrationSources, IInstanceEventsMediator instanceEventsMediator,
			List<IComponentContext> fallbackContexts)
			: base(componentRegistry, instanceStorage, dynamicRegistrationSources, instanceEventsMediator, fallbackContexts)
		{
			ComponentRegistry.OverrideComponentRegistrationForThisScope(typeof(IContainer))
						 .AddServiceSource(SelfInstanceSource);
		}

		public void Update(Action<IContainerBuilder> updateAction)
		{
			// Registrations are collected on a builder bound to this container and imported into
			// the registry only after the callback returns; if the callback throws, nothing is
			// imported.
			var updatingContainerBuilder = new UpdatingContainerBuilder(this);
			updateAction(updatingContainerBuilder);
			ComponentRegistry.Import(updatingContainerBuilder.Prototype.Registrations);
		}

		public event Action<WillCreateInstanceEventArgs> WillCreateInstance
		{
			add => InstanceEventsMediator.WillCreateInstance += value;
			remove => InstanceEventsMediator.WillCreateInstance -= value;
		}

		public event Action<Type> DidCreateInstance
		{
			add => InstanceEventsMediator.DidCreateInstance += value;
			remove => InstanceEventsMediator.DidCreateInstance -= value;
		}

		public override ILifetimeScope CreateChildLifetimeScope()
		{
			return new ChildLifetimeScope(ComponentRegistry.CreateChildComponentRegistry(),
				_instanceStorage.CreateChildStorage(), DynamicRegistrationSource, InstanceEventsMediator, FallbackContexts, this);
		}

		public override IComponentContext GetComponentContextForScope(InstanceKind instanceKind)
		{
			return this;
		}
	}
}
