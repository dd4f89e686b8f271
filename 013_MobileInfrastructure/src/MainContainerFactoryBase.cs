/*
 * Fills a container builder for the main application container in a fixed order: export-attribute
 * registrations, assembly modules, a per-scope resolver, broker- and chat-dependent entries,
 * platform entries, the root container as fallback, and last the prebuilt independent singletons.
 * Each step runs inside StartupPerformanceService timing. The build configuration picks the
 * attribute registration path, the optional Elronex modules and the chat value source; subclasses
 * extend the platform step by overriding RegisterPlatformSpecific.
 */
namespace Mobile.Infrastructure
{
	using System;
	using System.Linq;
	using Core.Container;
	using Core.Container.Build;
	using Core.Container.AttributeRegistrations;
	using Core.Container.Modules;
	using Core.Container.Registry;
	using Core.Framework.Extension.Application;
	using Core.Framework.Extension.Application.Instrumentation.Performance;
	using Core.Framework.Extension.Implementation.Tasks;
	using Mobile.Domain.Chat;
	using Mobile.Infrastructure.CId.Chat;
	using Mobile.Infrastructure.Container;
	using Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons;
	using Common.Connection.Serialization;
	using Common.Domain.Application.Configuration;
	using Common.Domain.Application.Configuration.Elronex;
	using Common.ViewModels.Collections;
	using Common.Infrastructure.Server.GuiSettings;
	using Common.Infrastructure.Persistence;
	using Mobile.ViewModels;
	using Core.Container.Attributes;

	public abstract class MainContainerFactoryBase : IMainContainerFactory
	{
		private readonly IBuildConfiguration _buildConfiguration;
		/// <summary>
		/// Nothing is resolved from it here; it is only handed to the builder as fallback context
		/// in Create.
		/// </summary>
		private readonly ILifetimeScope _rootContainer;

		protected MainContainerFactoryBase(IBuildConfiguration buildConfiguration, ILifetimeScope rootContainer)
		{
			_buildConfiguration = buildConfiguration;
            _rootContainer = rootContainer;
		}

		public void Create(IContainerBuilder builder, IndependentSingletonsCollection independentSingletonsCollection)
		{
			StartupPerformanceService.Instance.Measure(() => RegisterByExportAttributes(builder));

			StartupPerformanceService.Instance.Measure(() => RegisterModules(builder));

			StartupPerformanceService.Instance.Measure(() => RegisterAdditionalServices(builder));

			StartupPerformanceService.Instance.Measure(() => RegisterElronexModulesIfNeeded(builder));
			StartupPerformanceService.Instance.Measure(() => RegisterChatModulesIfNeeded(builder));
			StartupPerformanceService.Instance.Measure(() => RegisterPlatformSpecific(builder));

			builder.RegisterFallbackContext(_rootContainer);

			StartupPerformanceService.Instance.Measure(() => RegisterIndependentSingletons(builder, independentSingletonsCollection));
		}

		/// <summary>
		/// Objects already built by the collection are registered as instances, so the container
		/// never constructs them; the proto serializer is also resolvable by its concrete type.
		/// </summary>
		private void RegisterIndependentSingletons(IContainerBuilder builder, IndependentSingletonsCollection independentSingletonsCollection)
		{
			builder
				.RegisterInstance(independentSingletonsCollection.MapContainer)
				.As<Core.Mapper.Configuration.IMapContainer>();

			builder
				.RegisterInstance(independentSingletonsCollection.ProtoMessageSerializer)
				.As<IProtoMessageSerializer>()
				.AsSelf();

			builder
				.RegisterInstance(independentSingletonsCollection.LocalGuiSettingsStorage)
				.As<ILocalGuiSettingsStorage>();
		}

		private void RegisterAdditionalServices(IContainerBuilder builder)
		{
			builder.RegisterInstancePerLifetimeScope<ComponentContextResolver, IComponentContextResolver>();
		}

		private void RegisterChatModulesIfNeeded(IContainerBuilder builder)
		{
			// Both branches bind the same interface per dependency, so every resolve gets a fresh
			// value source; with chat disabled the Disabled implementation is bound rather than
			// leaving the interface unregistered.
			if (_buildConfiguration.IsChatWithBrokerEnabled)
				builder.RegisterInstancePerDependency<ChatUnreadMessageCountValueSource, IChatUnreadMessageCountValueSource>();
			else
				builder.RegisterInstancePerDependency<DisabledChatUnreadMessageCountValueSource, IChatUnreadMessageCountValueSource>();
		}

		private void RegisterByExportAttributes(IContainerBuilder builder)
		{
			// Only the two known modes are handled; any other value throws
			// ArgumentOutOfRangeException and stops Create before any module is registered.
			switch (_buildConfiguration.RegistrationAttributeHandlingMode)
			{
				case AttributeHandlingMode.UseSlowReflection:
					RegisterByReflectionAttributes(builder);
					break;
				case AttributeHandlingMode.UseGeneratedCode:
					SetCompileTimeRegistrations(builder);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void SetCompileTimeRegistrations(IContainerBuilder builder)
		{
			// The using block scopes a Trace-level measurement around the assignment of the
			// generated registrations.
			using (StartupPerformanceService.Instance.Measure(nameof(SetCompileTimeRegistrations), PerformanceEventLevel.Trace))
			{
				builder.CompileTimeRegistrations = new CompileTimeRegistrations();
			}
		}

		private void RegisterElronexModulesIfNeeded(IContainerBuilder builder)
		{
			if (!_buildConfiguration.IsElronexBroker)
				return;

			builder.RegisterModule(new AssemblyModuleForElronex());
			builder.RegisterModule(new Mobile.ViewModels.AssemblyModuleForElronex());
			builder.RegisterModule(new Mobile.Domain.AssemblyModuleForElronex());
		}

		private void RegisterByReflectionAttributes(IContainerBuilder builder)
		{
			using (StartupPerformanceService.Instance.Measure("Reflection Registrations", PerformanceEventLevel.Trace))
			{
				// Each satellite type is mapped to its assembly, and those assemblies are scanned
				// for export attributes at run time; UseGeneratedCode replaces this scan with the
				// CompileTimeRegistrations object.
				var assemblies = AssembliesWithExportAttributesProvider.GetSatelliteTypes().Select(type => type.Assembly).ToArray();
				ReflectionRegistrations.Register(builder, assemblies);
			}
		}

		/// <summary>
		/// An override that does not call the base drops the Views module and the
		/// ViewModelCollectionFactory registration.
		/// </summary>
		protected virtual void RegisterPlatformSpecific(IContainerBuilder builder)
		{
			builder.RegisterModule(new Mobile.Views.AssemblyModule());
			builder.RegisterSingleInstance<ViewModelCollectionFactory, IViewModelCollectionFactory>();
		}

		/// <summary>
		/// Static and independent of the build configuration, so these modules are registered in
		/// every build, in this order.
		/// </summary>
		private static void RegisterModules(IContainerBuilder builder)
		{
			builder.RegisterModule(new Mobile.AlgoModel.AssemblyModule());
			builder.RegisterModule(new AssemblyModule());
			builder.RegisterModule(new Common.Connection.AssemblyModule());
			builder.RegisterModule(new Mobile.LocalizedStrings.AssemblyModule());

			builder.RegisterModule(new Common.Domain.AssemblyModule());
			builder.RegisterModule(new Common.Infrastructure.AssemblyModule());
			builder.RegisterModule(new Common.Infrastructure.Persistence.AssemblyModule());
			builder.RegisterModule(new Common.Infrastructure.Connection.AssemblyModule());
			builder.RegisterModule(new Common.ViewModels.AssemblyModule());

			builder.RegisterModule(new Core.Framework.Extension.AssemblyModule());
			builder.RegisterModule(new Mobile.CrossDomain.AssemblyModule());
			builder.RegisterModule(new Mobile.Domain.AssemblyModule());
			builder.RegisterModule(new Mobile.ViewModels.AssemblyModule());

			builder.RegisterModule(new Common.Infrastructure.Server.AssemblyModule());
		}
	}
}
