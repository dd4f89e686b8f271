/*
 * MvvmCross Android setup that times each startup phase it overrides. Each override wraps the base
 * call in a StartupPerformanceService measure named after the method, at Info level, with kind
 * Initialization, except CreateIocProvider, which uses Creation. The base MvxAndroidSetup decides
 * the order of these calls. The overrides only add timing, with three exceptions:
 * InitializeSecondary signals completion afterwards, FillTargetFactories adds a custom binding,
 * and PerformBootstrapActions is left empty.
 */
using Android.Content;
using Android.Content.Res;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.MvxConfiguration;
using Mobile.Infrastructure.Instrumentation;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.Droid.miriNex
{
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext) : base(applicationContext)
        {
        }

        public override void InitializeSecondary()
        {
            // The measure names are string literals, so renaming a method does not rename its
            // timing entry.
            using (StartupPerformanceService.Instance.Measure("InitializeSecondary", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializeSecondary();
            }

            // Marks the IMvxInitializationTask complete only after base.InitializeSecondary has
            // returned, and outside the timing scope, so the signal is not counted in the
            // measurement; if the base throws, this line is not reached.
            RootResolver.Instance.Resolve<IMvxInitializationTask>().TrySetCompleted();
        }

        protected override IMvxIoCProvider CreateIocProvider()
        {
            // This is the only measure with PerformanceEventKind.Creation; the other Create
            // methods here use Initialization.
            using (StartupPerformanceService.Instance.Measure("CreateIocProvider", PerformanceEventLevel.Info, PerformanceEventKind.Creation))
            {
                // Returning inside the using still disposes the measure after the provider is
                // built, so the timing covers the creation.
                return base.CreateIocProvider();
            }
        }

        protected override void InitializeLastChance()
        {
            using (StartupPerformanceService.Instance.Measure("InitializeLastChance", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializeLastChance();
            }
        }

        protected override void InitializePlatformServices()
        {
            using (StartupPerformanceService.Instance.Measure("InitializePlatformServices", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializePlatformServices();
            }
        }

        protected override void InitializeLifetimeMonitor()
        {
            using (StartupPerformanceService.Instance.Measure("InitializeLifetimeMonitor", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializeLifetimeMonitor();
            }
        }

        protected override IMvxMainThreadDispatcher CreateViewDispatcher()
        {
            using (StartupPerformanceService.Instance.Measure("CreateViewDispatcher", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                return base.CreateViewDispatcher();
            }
        }

        protected override void InitializeBindingBuilder()
        {
            using (StartupPerformanceService.Instance.Measure("InitializeBindingBuilder", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializeBindingBuilder();
            }
        }

        /// <summary>
        /// The custom bindings that views bind by name (For("...")).
        /// </summary>
        protected override void FillTargetFactories(MvvmCross.Binding.Bindings.Target.Construction.IMvxTargetBindingFactoryRegistry registry)
        {
            // The base factories are registered first, and the custom registration is added after
            // them to the same registry.
            base.FillTargetFactories(registry);
            // Registers a factory keyed by ViewVisibilityBinding.Name for any Android View, so a
            // view bound with For(that name) gets a new ViewVisibilityBinding that wraps the view.
            registry.RegisterCustomBindingFactory<Android.Views.View>(Bindings.ViewVisibilityBinding.Name, view => new Bindings.ViewVisibilityBinding(view));
        }

        public override void Initialize()
        {
            using (StartupPerformanceService.Instance.Measure("Initialize", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                // The base Initialize runs the primary and secondary phases, so their measures
                // fall inside this one; the timings overlap and should not be added together.
                base.Initialize();
            }
        }

        public override void InitializePrimary()
        {
            using (StartupPerformanceService.Instance.Measure("InitializePrimary", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializePrimary();
            }
        }

        protected override void InitializeCommandHelper()
        {
            using (StartupPerformanceService.Instance.Measure("InitializeCommandHelper", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializeCommandHelper();
            }
        }

        protected override void InitializeSingletonCache()
        {
            using (StartupPerformanceService.Instance.Measure("InitializeSingletonCache", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializeSingletonCache();
            }
        }

        protected override void InitializeSettings()
        {
            using (StartupPerformanceService.Instance.Measure("InitializeSettings", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializeSettings();
            }
        }

        protected override MvvmCross.Core.Platform.IMvxSettings CreateSettings()
        {
            using (StartupPerformanceService.Instance.Measure("CreateSettings", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                return base.CreateSettings();
            }
        }

        protected override void InitializeStringToTypeParser()
        {
            using (StartupPerformanceService.Instance.Measure("InitializeStringToTypeParser", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializeStringToTypeParser();
            }
        }

        protected override MvvmCross.Core.Platform.MvxStringToTypeParser CreateStringToTypeParser()
        {
            using (StartupPerformanceService.Instance.Measure("CreateStringToTypeParser", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                return base.CreateStringToTypeParser();
            }
        }

        /// <summary>
        /// Because the override does not call base, the bootstrap actions that MvxAndroidSetup
        /// would otherwise run are skipped, so any setup placed in bootstrap classes has to be done
        /// elsewhere.
        /// </summary>
        protected override void PerformBootstrapActions()
        {
            // do nothing
        }

        protected override void InitializeIoC()
        {
            // The base call still builds the IoC container; the override adds only timing, and
            // removing the base call would leave the container unset for later phases.
            using (StartupPerformanceService.Instance.Measure("InitializeIoC", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializeIoC();
            }
        }

        protected override void InitializeFirstChance()
        {
            using (StartupPerformanceService.Instance.Measure("InitializeFirstChance", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                base.InitializeFirstChance();
            }
        }

        protected override void InitializeViewDispatcher()
        {
            using (StartupPerformanceService.Instance.Measure("InitializeViewDispatcher", PerformanceEventLevel.Info, PerformanceEventKind.Initialization))
            {
                // Each wrapper returns or completes the base call unchanged, so any added
                // behaviour belongs inside the using statement if it is to be timed.
                base.InitializeViewDispatcher();
            }
        }
    }
}
