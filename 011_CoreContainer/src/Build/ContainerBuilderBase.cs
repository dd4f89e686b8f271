/*
 * Turns registration calls into entries in a shared ContainerPrototype. A closed registration gets
 * an instance key from the subclass and wraps its factory in one service source. It returns a
 * builder that calls back with each service type given to it, and each callback adds that source
 * to the service's registration, creating the registration on first use. Open generics instead go
 * to the dynamic registration source, keyed by generic definition. Reflection factories are also
 * queued as buildables for the subclass to prepare, and all typed overloads end in the private
 * Register.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Creation;
using Core.Container.Modules;
using Core.Container.Registration;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;
using Core.Container.Registry;
using Core.Container.Storage;

namespace Core.Container.Build
{
	/// <summary>
	/// The registration calls shared by the builder of a new container and the builder that
	/// updates a built one; they differ in the instance keys they make.
	/// </summary>
	public abstract class ContainerBuilderBase : IContainerBuilder
	{
		protected ContainerBuilderBase(ContainerPrototype prototype)
		{
			Prototype = prototype;
		}

		/// <summary>
		/// Holds every registration made through this builder. The subclass reads it when building.
		/// </summary>
		public ContainerPrototype Prototype { get; }

		public virtual ICompileTimeRegistrations CompileTimeRegistrations
		{
			get => Prototype.CompileTimeRegistrations;
			set => Prototype.CompileTimeRegistrations = value;
		}

		public void RegisterModule(IAssemblyModule module)
		{
			// The module registers directly against this builder, so its registrations are the
			// same as ones made here.
			module.RegisterServices(this);
		}

		public virtual void RegisterFallbackContext(IComponentContext fallbackContext)
		{
			Prototype.FallbackContexts.Add(fallbackContext);
		}

		public void RegisterSource(IDynamicRegistrationSource registrationSource)
		{
			Prototype.DynamicRegistrationSource.AddDynamicRegistrationSource(registrationSource);
		}

		public void ForOwnContainerOnly(Action<IContainerBuilder> registrations)
		{
			// In this class the callback simply runs against this builder at once. Nothing here
			// separates its registrations from the rest.
			registrations(this);
		}

		public IRegistrationBuilder RegisterInstance<T>(T instance)
		{
			// The key is the runtime type of the instance, not T, so the assignability checks
			// below use the concrete type. A null instance throws NullReferenceException at
			// GetType.
			return CreateRegistrationBuilder(instance.GetType(), new InstanceServiceSource(instance));
		}

		public IRegistrationBuilder Register(Type implementationType, InstanceKind instanceKind, Owned owned, string featureKey)
		{
			var dependencyFactory = new ReflectionDependencyFactory(implementationType);
			// Only reflection factories are queued for building. Delegate factories are not added.
			Prototype.Buildables.Add(dependencyFactory);
			return Register(implementationType, dependencyFactory, instanceKind, owned, featureKey);
		}

		public IRegistrationBuilder RegisterSingleInstance<TImplementation>(Owned ownership = Owned.Externally)
		{
			return Register(typeof(TImplementation), InstanceKind.Single, ownership, null);
		}

		public IRegistrationBuilder RegisterSingleInstance<TImplementation>(Func<IComponentContext, TImplementation> factory)
		{
			// Registrations made through a delegate are always owned externally, whatever the
			// type, and their factory is not queued as a buildable.
			var dependencyFactory = new DelegateDependencyFactory(context => factory(context));
			return Register(typeof(TImplementation), dependencyFactory, InstanceKind.Single, Owned.Externally, null);
		}

		public IRegistrationBuilder RegisterSingleInstance<TImplementation, TService>()
			where TImplementation : TService
		{
			// The generic constraint already proves assignability at compile time, so the check
			// inside As cannot fail here.
			return RegisterSingleInstance<TImplementation>().As<TService>();
		}

		public IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2>()
			where TImplementation : TService1, TService2
		{
			return RegisterSingleInstance<TImplementation>().As<TService1>().As<TService2>();
		}

		public IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2, TService3>()
			where TImplementation : TService1, TService2, TService3
		{
			return RegisterSingleInstance<TImplementation>().As<TService1>().As<TService2>().As<TService3>();
		}

		public IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2, TService3, TService4>()
			where TImplementation : TService1, TService2, TService3, TService4
		{
			return RegisterSingleInstance<TImplementation>().As<TService1>().As<TService2>().As<TService3>().As<TService4>();
		}

		public IRegistrationBuilder RegisterSingleInstanceAsSelf<TImplementation>()
		{
			return RegisterSingleInstance<TImplementation>().AsSelf();
		}

		public IRegistrationBuilder RegisterSingleInstanceGeneric(Type implementationType, Owned ownership = Owned.Externally)
		{
			return RegisterGeneric(implementationType, InstanceKind.Single, ownership);
		}

		public IRegistrationBuilder RegisterInstancePerLifetimeScope<TImplementation, TService>()
			where TImplementation : TService
		{
			// Per-scope instances are owned by the container, unlike the single-instance
			// overloads, which default to external ownership.
			return Register(typeof(TImplementation), InstanceKind.PerLifetimeScope, Owned.ByContainer, null).As<TService>();
		}

		public IRegistrationBuilder RegisterInstancePerLifetimeScopeGeneric(Type implementationType)
		{
			return RegisterGeneric(implementationType, InstanceKind.PerLifetimeScope, Owned.ByContainer);
		}

		public IRegistrationBuilder RegisterInstancePerDependency<TImplementation>()
		{
			// The storage keeps no per-dependency instance, so it could not dispose one: they are
			// always owned externally.
			return Register(typeof(TImplementation), InstanceKind.PerDependency, Owned.Externally, null);
		}

		public IRegistrationBuilder RegisterInstancePerDependency<TImplementation, TService>()
			where TImplementation : TService
		{
			return RegisterInstancePerDependency<TImplementation>().As<TService>();
		}

		public IRegistrationBuilder RegisterInstancePerDependency<TImplementation, TService1, TService2>()
			where TImplementation : TService1, TService2
		{
			return RegisterInstancePerDependency<TImplementation>().As<TService1>().As<TService2>();
		}

		public IRegistrationBuilder RegisterInstancePerDependencyAsSelf<TImplementation>()
		{
			return RegisterInstancePerDependency<TImplementation>().AsSelf();
		}

		public IRegistrationBuilder RegisterInstancePerDependencyGeneric(Type implementationType)
		{
			return RegisterGeneric(implementationType, InstanceKind.PerDependency, Owned.Externally);
		}

		/// <summary>
		/// The key under which the scope's storage keeps the instance of one registration.
		/// </summary>
		protected abstract InstanceKey CreateInstanceKey(InstanceKind instanceKind, Owned owned, Type implementationType, string featureKey);

		private IRegistrationBuilder Register(Type implementationType, IDependencyFactory dependencyFactory,
			InstanceKind instanceKind, Owned owned, string featureKey)
		{
			// The key is made once per registration, so every service type named for it points to
			// the same slot.
			var instanceKey = CreateInstanceKey(instanceKind, owned, implementationType, featureKey);
			// One source for all services of the registration, so they share its instance.
			return CreateRegistrationBuilder(implementationType, new KeyedInstanceServiceSource(instanceKey, dependencyFactory));
		}

		private IRegistrationBuilder CreateRegistrationBuilder(Type implementationType, IServiceSource serviceSource)
		{
			return new RegistrationBuilder(implementationType, serviceType =>
			{
				// Example: registering a Foo as IDisposable when Foo does not implement it throws
				// InvalidRegistrationException naming both types.
				if (!serviceType.IsAssignableFrom(implementationType))
					throw new InvalidRegistrationException($"{implementationType.Name} cannot be registered as {serviceType.Name}");

				// The first registration of a service type creates its entry, and later ones
				// append to it. So several registrations for one service type add up rather than
				// replace each other.
				if (!Prototype.Registrations.TryGetValue(serviceType, out var registration))
				{
					registration = new SingleThreadComponentRegistration(serviceType);
					Prototype.Registrations.Add(serviceType, registration);
				}

				registration.Add(serviceSource);
			});
		}

		private IRegistrationBuilder RegisterGeneric(Type implementationType, InstanceKind instanceKind, Owned owned)
		{
			// One source object is shared by every service type this registration is named as.
			var registrationSource = new OpenGenericRegistrationSource(implementationType, instanceKind, owned);
			return new RegistrationBuilder(implementationType, serviceType =>
			{
				// The source is looked up by the generic definition of the requested type.
				if (!serviceType.IsGenericTypeDefinition)
					throw new InvalidRegistrationException($"Generic {implementationType.Name} must be registered as an open generic type, not as {serviceType.Name}");

				// Only open definitions such as typeof(IHandler<>) get past the check above. A
				// closed IHandler<int> throws.
				Prototype.DynamicRegistrationSource.AddOpenGenericRegistrationSource(serviceType, registrationSource);
			});
		}
	}
}
