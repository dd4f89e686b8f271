using System;
using Core.Container.Attributes;
using Core.Container.Modules;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Registry;

namespace Core.Container.Build
{
	/// <summary>
	/// Collects registrations. Each Register call returns a builder whose As/AsSelf add services;
	/// the generic forms with service type arguments add those services at once. Single instances
	/// are owned externally unless ownership says otherwise, per-lifetime-scope instances are
	/// disposed with their scope, per-dependency instances are never disposed by the container.
	/// </summary>
	public interface IContainerBuilder
	{
		/// <summary>
		/// Registrations asked for by service type when a type with no registration is first
		/// resolved.
		/// </summary>
		ICompileTimeRegistrations CompileTimeRegistrations { get; set; }

		void RegisterModule(IAssemblyModule module);

		/// <summary>
		/// A context asked for services that have no registration and no dynamic source here.
		/// </summary>
		void RegisterFallbackContext(IComponentContext fallbackContext);

		void RegisterSource(IDynamicRegistrationSource registrationSource);

		/// <summary>
		/// Runs the registrations against this builder alone.
		/// </summary>
		void ForOwnContainerOnly(Action<IContainerBuilder> registrations);

		/// <summary>
		/// Serves an existing object; the container never disposes it.
		/// </summary>
		IRegistrationBuilder RegisterInstance<T>(T instance);

		/// <summary>
		/// Registers a type built through its single public constructor; attribute registrations
		/// come through here.
		/// </summary>
		IRegistrationBuilder Register(Type implementationType, InstanceKind instanceKind, Owned owned, string featureKey);

		IRegistrationBuilder RegisterSingleInstance<TImplementation>(Owned ownership = Owned.Externally);

		IRegistrationBuilder RegisterSingleInstance<TImplementation>(Func<IComponentContext, TImplementation> factory);

		IRegistrationBuilder RegisterSingleInstance<TImplementation, TService>()
			where TImplementation : TService;

		IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2>()
			where TImplementation : TService1, TService2;

		IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2, TService3>()
			where TImplementation : TService1, TService2, TService3;

		IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2, TService3, TService4>()
			where TImplementation : TService1, TService2, TService3, TService4;

		IRegistrationBuilder RegisterSingleInstanceAsSelf<TImplementation>();

		IRegistrationBuilder RegisterSingleInstanceGeneric(Type implementationType, Owned ownership = Owned.Externally);

		IRegistrationBuilder RegisterInstancePerLifetimeScope<TImplementation, TService>()
			where TImplementation : TService;

		IRegistrationBuilder RegisterInstancePerLifetimeScopeGeneric(Type implementationType);

		IRegistrationBuilder RegisterInstancePerDependency<TImplementation>();

		IRegistrationBuilder RegisterInstancePerDependency<TImplementation, TService>()
			where TImplementation : TService;

		IRegistrationBuilder RegisterInstancePerDependency<TImplementation, TService1, TService2>()
			where TImplementation : TService1, TService2;

		IRegistrationBuilder RegisterInstancePerDependencyAsSelf<TImplementation>();

		IRegistrationBuilder RegisterInstancePerDependencyGeneric(Type implementationType);
	}
}
