/*
 * Builds the app's dependency containers on the test host and checks the registration table. One
 * test creates a DroidApplication through ActivityThread, builds the root container and then the
 * main container from it, and runs the registrations validator. It then resolves a few services to
 * check their concrete types and shared instances. The other two tests walk every type in the
 * table's assembly: one checks each registration against itself, the other checks the table
 * against Export attributes. Both collect every mismatch into a list so one failure reports all of
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Client.Tests.Support;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Root;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex;
using Android.App;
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
    /// Builds the root and main containers the way the app does (DroidRootContainerFactory, then
    /// DroidMainContainerFactory with every part's AssemblyModule and the generated registration table).
    /// The app's setup takes this process's main-thread checks, so it runs alone, after the other tests.
    /// </summary>
    [CollectionDefinition(nameof(MainContainerTests), DisableParallelization = true)]
    [Collection(nameof(MainContainerTests))]
    public class MainContainerTests
    {
        [Fact]
        public void DroidContainers_PassRegistrationsValidator_AndResolveRootBootstrapperWithTheAppsSetup()
        {
            // As DroidApplication.InitializeBootstrapper does, on the application the device creates as Android does.
            ActivityThread.AppDataDirectory = Directory.CreateTempSubdirectory().FullName;
            // AppDataDirectory is set before the application is created, and each run gets a new
            // temporary directory.
            var application = (DroidApplication)ActivityThread.CreateApplication(new AppManifest { ApplicationType = typeof(DroidApplication) });
            using var rootContainer = new DroidRootContainerFactory(application).Create();
            // Initialized right after the root container exists, before the main container is
            // built or anything is resolved from it.
            RootResolver.Initialize(rootContainer.Resolve<IComponentContextResolver>());

            // Assert.IsType checks the registered factory's concrete type and returns it typed, so
            // Create can be called with the builder.
            var mainContainerFactory = Assert.IsType<DroidMainContainerFactory>(rootContainer.Resolve<IMainContainerFactory>());
            var singletons = rootContainer.Resolve<IIndependentSingletonsCollectionFactory>().Create();
            var builder = new ContainerBuilder(100);
            // Create only fills the builder; Build then makes the main container. Both containers
            // are disposed when the method ends, the main one first.
            mainContainerFactory.Create(builder, singletons);
            using var mainContainer = builder.Build();

            RegistrationsValidator.ThrowExceptionIfNotValid(typeof(RootBootstrapper).Assembly.GetTypes());

            // The app's Setup, built on the application context, is passed as the MvxSetup
            // parameter for the bootstrapper.
            var bootstrapper = rootContainer.Resolve<IRootBootstrapper>(Parameter.From<MvxSetup>(new Setup(application.ApplicationContext)));

            Assert.IsType<DroidRootBootstrapper>(bootstrapper);
            // Same, not Equal: the container must return the very same configuration object, and
            // the next line checks the same for the map container.
            Assert.Same(MobileBuildConfiguration.Instance, rootContainer.Resolve<IBuildConfiguration>());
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
                    // Assumes every table registration's last service source is keyed; any other
                    // kind would throw InvalidCastException and fail the test.
                    var key = ((KeyedInstanceServiceSource)registration.LastServiceSource).InstanceKey;
                    if (!registration.ServiceType.IsAssignableFrom(key.ObjectType))
                        wrong.Add($"{key.ObjectType.FullName} is not {registration.ServiceType.FullName}");
                    // A Single instance must be owned by the container, and other kinds except
                    // PerLifetimeScope must be owned externally; PerLifetimeScope may have either.
                    // For example, Single with Owned.Externally is reported as "X: Single with
                    // Externally".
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
                // false: only an Export declared on the type itself counts, not one inherited from
                // a base class.
                var export = exportedType.GetCustomAttribute<ExportAttribute>(false);
                if (export == null)
                    continue;

                foreach (var service in export.Services)
                {
                    // A match needs the same class and the same instance kind; ownership is not
                    // compared here.
                    var found = table.GetRegistrations(service)
                        .Select(r => ((KeyedInstanceServiceSource)r.LastServiceSource).InstanceKey)
                        .Any(k => k.ObjectType == exportedType && k.InstanceKind == export.InstanceKind);
                    if (!found)
                        missing.Add($"{exportedType.FullName} as {service.FullName} ({export.InstanceKind})");
                }
            }

            Assert.Empty(missing);
        }
    }
}
