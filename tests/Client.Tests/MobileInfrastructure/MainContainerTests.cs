using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Client.Tests.Support;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registration.ServiceSource;
using Core.Container.Validation;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.FileManagement;
using Mobile.Domain.Application;
using Mobile.Infrastructure;
using Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Container;
using Mobile.Infrastructure.FileManagement;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.Commands;
using MvvmCross.Core.Platform;
using MvvmCross.Platform.IoC;
using Xunit;

namespace Client.Tests.MobileInfrastructure
{
    /// <summary>
    /// Builds the root and main containers the way the program does: RootContainerFactory with the
    /// parts' root modules, then MainContainerFactoryBase with every part's AssemblyModule and the
    /// generated registration table. Only what Android itself gives (its executors, its build
    /// configuration, its bootstrapper subclass) is stood in for, as DroidRootContainerFactory does.
    /// </summary>
    public class MainContainerTests
    {
        [Fact]
        public void MainContainer_PassesRegistrationsValidator_AndResolvesRootBootstrapper()
        {
            // The build configuration Android generates: generated code for registrations, no broker
            // specifics; every other setting keeps its default.
            var configuration = Fake<IBuildConfiguration>.Create((method, args) =>
                method.Name == "get_RegistrationAttributeHandlingMode" ? AttributeHandlingMode.UseGeneratedCode : null).Instance;
            using var rootContainer = new TestRootContainerFactory(configuration).Create();
            RootResolver.Initialize(rootContainer.Resolve<IComponentContextResolver>());

            var singletons = rootContainer.Resolve<IIndependentSingletonsCollectionFactory>().Create();
            var builder = new ContainerBuilder(100);
            rootContainer.Resolve<IMainContainerFactory>().Create(builder, singletons);
            using var mainContainer = builder.Build();

            RegistrationsValidator.ThrowExceptionIfNotValid(typeof(RootBootstrapper).Assembly.GetTypes());

            // DroidApplication resolves the bootstrapper from the root container with the setup it built.
            var bootstrapper = rootContainer.Resolve<IRootBootstrapper>(Parameter.From<MvxSetup>(new TestMvxSetup()));

            var testBootstrapper = Assert.IsType<TestRootBootstrapper>(bootstrapper);
            Assert.Same(rootContainer, testBootstrapper.Container);
            Assert.Same(singletons.MapContainer, mainContainer.Resolve<Core.Mapper.Configuration.IMapContainer>());
            Assert.IsType<MobileLocalizationService>(mainContainer.Resolve<IMobileLocalizationService>());
            Assert.IsType<MobileMainThreadCommandDispatcherFactory>(mainContainer.Resolve<IMobileCommandDispatcherFactory>());
        }

        [Fact]
        public void RegistrationTable_BuildsOnlyClassesThatAreTheRequestedService_WithTheTablePairing()
        {
            var table = new CompileTimeRegistrations();
            var wrong = new List<string>();

            foreach (var serviceType in typeof(CompileTimeRegistrations).Assembly.GetTypes())
            {
                foreach (var registration in table.GetRegistrations(serviceType))
                {
                    var key = ((KeyedInstanceServiceSource)registration.LastServiceSource).InstanceKey;
                    if (!registration.ServiceType.IsAssignableFrom(key.ObjectType))
                        wrong.Add($"{key.ObjectType.FullName} is not {registration.ServiceType.FullName}");
                    var pairedOwner = key.InstanceKind == InstanceKind.Single ? Owned.ByContainer : Owned.Externally;
                    if (key.InstanceKind != InstanceKind.PerLifetimeScope && key.Owned != pairedOwner)
                        wrong.Add($"{key.ObjectType.FullName}: {key.InstanceKind} with {key.Owned}");
                }
            }

            Assert.Empty(wrong);
        }

        [Fact]
        public void RegistrationTable_HoldsEveryExportedClass_UnderEachServiceItExports()
        {
            var table = new CompileTimeRegistrations();
            var missing = new List<string>();

            foreach (var exportedType in typeof(CompileTimeRegistrations).Assembly.GetTypes())
            {
                var export = exportedType.GetCustomAttribute<ExportAttribute>(false);
                if (export == null)
                    continue;

                foreach (var service in export.Services)
                {
                    var found = table.GetRegistrations(service)
                        .Select(r => ((KeyedInstanceServiceSource)r.LastServiceSource).InstanceKey)
                        .Any(k => k.ObjectType == exportedType && k.InstanceKind == export.InstanceKind);
                    if (!found)
                        missing.Add($"{exportedType.FullName} as {service.FullName} ({export.InstanceKind})");
                }
            }

            Assert.Empty(missing);
        }

        private sealed class TestRootContainerFactory : RootContainerFactory
        {
            private readonly IBuildConfiguration _buildConfiguration;

            public TestRootContainerFactory(IBuildConfiguration buildConfiguration)
            {
                _buildConfiguration = buildConfiguration;
            }

            protected override void FillRegistrations(ContainerBuilder builder)
            {
                base.FillRegistrations(builder);
                builder.RegisterInstance(_buildConfiguration)
                    .As<IBuildConfiguration>()
                    .As<IGUISettingsBuildConfiguration>()
                    .As<IElronexBuildConfiguration>();
                builder.RegisterSingleInstance<DedicatedThread, IMainThreadExecutor, IUIThreadExecutor>();
                builder.RegisterSingleInstance<CancelableActionFactory, ICancelableActionFactory>();
                builder.RegisterSingleInstance<ReadWriteFileService, IReadWriteFileService>();
                builder.RegisterSingleInstance<TestAppDataDirectoryProvider, IAppDataDirectoryProvider>();
                builder.RegisterSingleInstance<TestMainContainerFactory, IMainContainerFactory>();
                builder.RegisterSingleInstance<TestRootBootstrapper, IRootBootstrapper>();
            }
        }

        private sealed class TestMainContainerFactory : MainContainerFactoryBase
        {
            public TestMainContainerFactory(IBuildConfiguration buildConfiguration, ILifetimeScope rootContainer)
                : base(buildConfiguration, rootContainer)
            {
            }
        }

        private sealed class TestRootBootstrapper : RootBootstrapper
        {
            public TestRootBootstrapper(IContainer rootContainer, MvxSetup mvxSetup) : base(rootContainer, mvxSetup)
            {
            }

            public IContainer Container => RootContainer;
        }

        /// <summary>
        /// The app's private data directory Android gives: a fresh temporary directory.
        /// </summary>
        private sealed class TestAppDataDirectoryProvider : IAppDataDirectoryProvider
        {
            public string AppDataDirectory { get; } = Directory.CreateTempSubdirectory().FullName;
        }

        private sealed class TestMvxSetup : MvxSetup
        {
            protected override IMvxIoCProvider CreateIocProvider() => null;
        }
    }
}
