/*
 * Gathers registrations into a prototype and turns it into the root container. Each Single or
 * PerLifetimeScope registration takes the next index from one of four counters, split by kind and
 * by whether the container owns the instance. Build then sizes the root scope's storage from those
 * same counters. So every registration must be made before Build, or its slot would lie past the
 * storage arrays. Build first prepares the collected buildables, then wires the registry, the
 * storage, the dynamic sources and one shared events mediator into a new Container.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Events;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Registration.ServiceSource.Dynamic.Array;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Enumerable;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Lazy;
using Core.Container.Registry;
using Core.Container.Storage;

namespace Core.Container.Build
{
	/// <summary>
	/// Builds a new container. Instances it registers for storage get fixed slots, counted per
	/// storage category while registering.
	/// </summary>
	public class ContainerBuilder : ContainerBuilderBase
	{
		/// <summary>
		/// This is the next free slot among owned single instances. The other three counters work
		/// the same way, and the final value of each is the slot count handed to the root storage.
		/// </summary>
		private int _ownedSingleInstanceCount;
		private int _notOwnedSingleInstanceCount;
		private int _ownedLifetimeScopeInstanceCount;
		private int _notOwnedLifetimeScopeInstanceCount;

		public ContainerBuilder(int initialCapacity)
			: base(new ContainerPrototype(initialCapacity, CreateDynamicRegistrationSource()))
		{
		}

		public IContainer Build()
		{
			// Prepares every reflection factory queued by Register before the container that will
			// call them exists.
			foreach (var buildable in Prototype.Buildables)
				buildable.Build();

			var instanceEventsMediator = new InstanceEventsMediator();
			// With no compile-time registrations set, an EmptyCompileTimeRegistrations is passed,
			// so the registry never receives null.
			var componentRegistry = new RootComponentRegistry(Prototype.Registrations,
				Prototype.CompileTimeRegistrations ?? new EmptyCompileTimeRegistrations());
			// The storage arrays are sized by the counters. Example: two owned singles and one
			// external single give sizes 2 and 1, holding slots 0, 1 and 0.
			var instanceStorage = new LifetimeScopedInstanceStorage(LifetimeScopeKind.Root,
				_ownedSingleInstanceCount, _notOwnedSingleInstanceCount,
				_ownedLifetimeScopeInstanceCount, _notOwnedLifetimeScopeInstanceCount,
				instanceEventsMediator);

			// The same mediator instance goes to both the storage and the container.
			return new Container(componentRegistry, instanceStorage, Prototype.DynamicRegistrationSource,
				instanceEventsMediator, Prototype.FallbackContexts);
		}

		protected override InstanceKey CreateInstanceKey(InstanceKind instanceKind, Owned owned, Type implementationType, string featureKey)
		{
			int index;
			switch (instanceKind)
			{
				case InstanceKind.Single:
					// The post-increment makes the slot equal the count before this registration,
					// so the first owned single gets 0 and the second gets 1. Owned and external
					// slots are numbered separately, each from 0.
					index = owned == Owned.ByContainer ? _ownedSingleInstanceCount++ : _notOwnedSingleInstanceCount++;
					break;
				case InstanceKind.PerLifetimeScope:
					index = owned == Owned.ByContainer ? _ownedLifetimeScopeInstanceCount++ : _notOwnedLifetimeScopeInstanceCount++;
					break;
				default:
					// Per-dependency instances are not stored, so they need no slot.
					return InstanceKey.CreateRuntimeKey(instanceKind, owned, implementationType, featureKey);
			}

			return InstanceKey.CreateBuildTimeKey(instanceKind, owned, implementationType, index, featureKey);
		}

		/// <summary>
		/// The relations every container serves by itself: T[], IEnumerable&lt;T&gt;, Lazy&lt;T&gt;,
		/// Func&lt;..., T&gt; and IFactory&lt;..., T&gt;, each made anew for each dependency.
		/// </summary>
		private static IAggregatedDynamicRegistrationSource CreateDynamicRegistrationSource()
		{
			var genericsSource = new AggregatedGenericsDynamicRegistrationSource();

			// Pairs each generic definition with the factory type that serves it. Func and
			// IFactory are listed for every arity up to seven arguments.
			var builtInGenerics = new[]
			{
				(typeof(IEnumerable<>), typeof(EnumerableServiceFactory<>)),
				(typeof(Lazy<>), typeof(LazyServiceFactory<>)),
				(typeof(Func<>), typeof(FuncServiceFactory<>)),
				(typeof(Func<,>), typeof(FuncServiceFactory<,>)),
				(typeof(Func<,,>), typeof(FuncServiceFactory<,,>)),
				(typeof(Func<,,,>), typeof(FuncServiceFactory<,,,>)),
				(typeof(Func<,,,,>), typeof(FuncServiceFactory<,,,,>)),
				(typeof(Func<,,,,,>), typeof(FuncServiceFactory<,,,,,>)),
				(typeof(Func<,,,,,,>), typeof(FuncServiceFactory<,,,,,,>)),
				(typeof(Func<,,,,,,,>), typeof(FuncServiceFactory<,,,,,,,>)),
				(typeof(IFactory<>), typeof(FactoryServiceFactory<>)),
				(typeof(IFactory<,>), typeof(FactoryServiceFactory<,>)),
				(typeof(IFactory<,,>), typeof(FactoryServiceFactory<,,>)),
				(typeof(IFactory<,,,>), typeof(FactoryServiceFactory<,,,>)),
				(typeof(IFactory<,,,,>), typeof(FactoryServiceFactory<,,,,>)),
				(typeof(IFactory<,,,,,>), typeof(FactoryServiceFactory<,,,,,>)),
				(typeof(IFactory<,,,,,,>), typeof(FactoryServiceFactory<,,,,,,>)),
				(typeof(IFactory<,,,,,,,>), typeof(FactoryServiceFactory<,,,,,,,>)),
			};

			foreach (var (serviceType, dependencyFactoryType) in builtInGenerics)
			{
				// Each of these is PerDependency and owned externally, so every dependency gets a
				// new one and the container does not dispose it.
				genericsSource.AddGenericTypeSource(serviceType,
					new BuiltInOpenGenericRegistrationSource(serviceType, dependencyFactoryType, InstanceKind.PerDependency, Owned.Externally));
			}

			// Arrays get their own source because T[] has no generic type definition that the
			// open-generic lookup could key on.
			return new AggregatedDynamicRegistrationSource(new List<IDynamicRegistrationSource>
			{
				new ArrayDynamicRegistrationSource(),
				genericsSource
			});
		}
	}
}
