/*
 * Tests how the dependency container applies registration lifetimes, disposal ownership, late
 * updates and a fallback context. Most tests build a fresh container from LifetimeTestModule
 * through BuildWithModule. They then resolve through the root and through child scopes from
 * BeginLifetimeScope, and compare identities with Assert.Same and Assert.NotSame. Other tests
 * register classes through Export attributes found by ReflectionRegistrations, watch
 * WillCreateInstance, or place one container behind another as its fallback. The types at the end
 * are the services being resolved; Disposable records whether Dispose ran, so the disposal tests
 * can check which instances a scope or container disposed.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.AttributeRegistrations;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Modules;
using Xunit;

namespace Client.Tests.Container
{
    public class ContainerLifetimeTests
    {
        /// <summary>
        /// Each call builds a new container, so no test sees instances that another test resolved.
        /// </summary>
        private static IContainer BuildWithModule()
        {
            var builder = new ContainerBuilder(10);
            builder.RegisterModule(new LifetimeTestModule());
            return builder.Build();
        }

        [Fact]
        public void ModuleSingleInstance_IsSharedByAllServicesAndScopes()
        {
            using var container = BuildWithModule();
            using var scope = container.BeginLifetimeScope();

            // The clock is resolved from the root, then from the root under its second interface,
            // then from a child scope. All three give one object, so a single instance is shared
            // across scopes and across the interfaces registered with it.
            var clock = container.Resolve<IClock>();

            Assert.Same(clock, container.Resolve<IClock>());
            Assert.Same(clock, container.Resolve<ITimeSource>());
            Assert.Same(clock, scope.Resolve<IClock>());
        }

        [Fact]
        public void ModuleInstancePerDependency_IsNewForEachResolveAndDependency()
        {
            using var container = BuildWithModule();

            var first = container.Resolve<IOrderDraft>();
            var second = container.Resolve<IOrderDraft>();

            Assert.NotSame(first, second);
            // The draft is new on each resolve, but its IClock dependency is still the container's
            // single clock.
            Assert.Same(container.Resolve<IClock>(), first.Clock);
        }

        [Fact]
        public void ModuleInstancePerLifetimeScope_IsOnePerChildScope()
        {
            using var container = BuildWithModule();
            using var scope1 = container.BeginLifetimeScope();
            using var scope2 = container.BeginLifetimeScope();

            // Per-lifetime-scope: the same object for repeated resolves in scope1, and a different
            // one in scope2.
            var inScope1 = scope1.Resolve<IScreenState>();

            Assert.Same(inScope1, scope1.Resolve<IScreenState>());
            Assert.NotSame(inScope1, scope2.Resolve<IScreenState>());
            // A per-dependency service built in a scope gets that scope's instance.
            Assert.Same(inScope1, scope1.Resolve<ScreenPresenter>().State);
        }

        [Fact]
        public void ExportedClasses_ResolveWithTheirLifetimes()
        {
            var builder = new ContainerBuilder(10);
            // The assembly appears twice in the array; the assertions below expect the exported
            // lifetimes to hold all the same.
            ReflectionRegistrations.Register(builder, new[] { typeof(ExportedSettings).Assembly, typeof(ExportedSettings).Assembly });
            using var container = builder.Build();
            using var scope1 = container.BeginLifetimeScope();
            using var scope2 = container.BeginLifetimeScope();

            var settings = scope1.Resolve<IExportedSettings>();
            Assert.Same(settings, scope2.Resolve<IExportedSettings>());
            // ExportedSettings is exported under its interface and its own class, so both keys
            // return the one single instance, whether resolved from a scope or from the root.
            Assert.Same(settings, container.Resolve<ExportedSettings>());

            var viewModel = scope1.Resolve<IExportedViewModel>();
            Assert.NotSame(viewModel, scope1.Resolve<IExportedViewModel>());
            // A per-dependency view model built in scope1 still receives the single settings
            // instance.
            Assert.Same(settings, viewModel.Settings);

            var session = scope1.Resolve<IExportedSession>();
            Assert.Same(session, scope1.Resolve<IExportedSession>());
            Assert.NotSame(session, scope2.Resolve<IExportedSession>());
        }

        [Fact]
        public void ExportFeatureKey_IsReportedWhenTheInstanceIsCreated()
        {
            var builder = new ContainerBuilder(10);
            ReflectionRegistrations.Register(builder, new[] { typeof(ExportedSettings).Assembly });
            using var container = builder.Build();
            var created = new List<(Type Type, string FeatureKey)>();
            // The handler is attached after Build, so it records only the creations caused by the
            // Resolve below, each with its type and export feature key.
            container.WillCreateInstance += args => created.Add((args.Type, args.FeatureKey));

            container.Resolve<IExportedViewModel>();

            // Resolving the view model also creates its settings dependency. The view model's
            // export names the key Chart; the settings export names none, so its key is reported
            // as null.
            Assert.Contains((typeof(ExportedViewModel), "Chart"), created);
            Assert.Contains((typeof(ExportedSettings), (string)null), created);
        }

        [Fact]
        public void DisposingScope_DisposesItsScopeInstances_NotTheSingleInstances()
        {
            // No using declarations here: the test disposes the scope itself and then reads the
            // flags.
            var container = BuildWithModule();
            var scope = container.BeginLifetimeScope();
            var state = (ScreenState)scope.Resolve<IScreenState>();
            var clock = (Clock)scope.Resolve<IClock>();

            scope.Dispose();

            Assert.True(state.IsDisposed);
            // The clock was resolved through the scope but is a single instance, so disposing the
            // scope leaves it undisposed.
            Assert.False(clock.IsDisposed);
        }

        [Fact]
        public void DisposingContainer_DisposesChildScopesAndSingleInstancesOwnedByContainer()
        {
            var container = BuildWithModule();
            var scope = container.BeginLifetimeScope();
            var state = (ScreenState)scope.Resolve<IScreenState>();
            // OwnedCache is registered as a single instance with Owned.ByContainer; Clock's
            // registration names no ownership.
            var owned = (OwnedCache)container.Resolve<IOwnedCache>();
            var notOwned = (Clock)container.Resolve<IClock>();

            container.Dispose();

            Assert.True(state.IsDisposed);
            Assert.True(owned.IsDisposed);
            // Disposing the container reaches the child scope's instances and the container-owned
            // cache, but the clock stays undisposed.
            Assert.False(notOwned.IsDisposed);
        }

        [Fact]
        public void Update_AddsRegistrationsToTheBuiltContainer()
        {
            using var container = BuildWithModule();
            var instance = new OwnedCache();

            // Update adds a registration to the container after it was built, and the given
            // instance is returned as it is.
            container.Update(b => b.RegisterInstance(instance).As<IExtraCache>());

            Assert.Same(instance, container.Resolve<IExtraCache>());
            // The container can also be resolved as IContainer, and it returns itself.
            Assert.Same(container, container.Resolve<IContainer>());
        }

        [Fact]
        public void FallbackContext_ServesWhatTheContainerDoesNotRegister()
        {
            using var root = BuildWithModule();
            var builder = new ContainerBuilder(10);
            // main registers only OrderDraft. IClock comes from root, and the test expects main to
            // return root's own single clock, both directly and when injected into OrderDraft.
            builder.RegisterFallbackContext(root);
            builder.RegisterInstancePerDependency<OrderDraft, IOrderDraft>();
            using var main = builder.Build();

            Assert.Same(root.Resolve<IClock>(), main.Resolve<IClock>());
            Assert.Same(root.Resolve<IClock>(), main.Resolve<IOrderDraft>().Clock);
        }
    }

    /// <summary>
    /// Registers one service for each lifetime: Clock as a single instance under two interfaces,
    /// OrderDraft new per resolve, ScreenState one per lifetime scope, ScreenPresenter under its
    /// own type, and OwnedCache as a single instance owned by the container.
    /// </summary>
    public class LifetimeTestModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<Clock, IClock, ITimeSource>();
            builder.RegisterInstancePerDependency<OrderDraft, IOrderDraft>();
            builder.RegisterInstancePerLifetimeScope<ScreenState, IScreenState>();
            builder.RegisterInstancePerDependencyAsSelf<ScreenPresenter>();
            builder.RegisterSingleInstance<OwnedCache>(ownership: Owned.ByContainer).As<IOwnedCache>();
        }
    }

    public interface ITimeSource { }
    public interface IClock { }
    public interface IOrderDraft { IClock Clock { get; } }
    public interface IScreenState { }
    public interface IOwnedCache { }
    public interface IExtraCache { }

    /// <summary>
    /// Dispose only sets IsDisposed, so the tests can see which instances were disposed.
    /// </summary>
    public class Disposable : IDisposable
    {
        public bool IsDisposed { get; private set; }
        public void Dispose() => IsDisposed = true;
    }

    public class Clock : Disposable, IClock, ITimeSource { }
    public class ScreenState : Disposable, IScreenState { }
    public class OwnedCache : Disposable, IOwnedCache, IExtraCache { }

    public class OrderDraft : IOrderDraft
    {
        public OrderDraft(IClock clock) => Clock = clock;
        public IClock Clock { get; }
    }

    public class ScreenPresenter
    {
        public ScreenPresenter(IScreenState state) => State = state;
        public IScreenState State { get; }
    }

    public interface IExportedSettings { }
    public interface IExportedViewModel { IExportedSettings Settings { get; } }
    public interface IExportedSession { }

    /// <summary>
    /// Exported as a single instance under both its interface and its own class.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IExportedSettings), typeof(ExportedSettings))]
    public class ExportedSettings : IExportedSettings { }

    /// <summary>
    /// Per-dependency export carrying the feature key Chart, which WillCreateInstance reports.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IExportedViewModel))]
    public class ExportedViewModel : IExportedViewModel
    {
        public ExportedViewModel(IExportedSettings settings) => Settings = settings;
        public IExportedSettings Settings { get; }
    }

    /// <summary>
    /// Exported with one instance per lifetime scope.
    /// </summary>
    [Export(InstanceKind.PerLifetimeScope, typeof(IExportedSession))]
    public class ExportedSession : Disposable, IExportedSession { }
}
