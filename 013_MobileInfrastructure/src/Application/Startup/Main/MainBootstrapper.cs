/*
 * Drives the main startup stage on top of the root container. It builds the independent
 * singletons, starts their initialization, builds the main container from them and hands control
 * to IMainApplicationInitializer. Work overlaps: the warm-up runs on a thread pool task, and
 * singleton initialization proceeds while static services and the main container are set up. The
 * singleton tasks are waited on only after the container observers are attached, just before the
 * main initializer starts. Subclasses can override the warm-up, third-party library setup and
 * static service setup.
 */
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Weak;
using Mobile.CrossDomain.Exceptions;
using Mobile.CrossDomain.Extensions;
using Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons;
using Mobile.Infrastructure.Container;
using Mobile.Infrastructure.Container.Troubleshooting;
using Mobile.ViewModels.TestTools.Features;
using System.Threading.Tasks;
using Common.Domain.MemoryProfiling;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    public abstract class MainBootstrapper : IMainBootstrapper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainBootstrapper));

        public ILifetimeScope RootContainer { get; }

        public MainBootstrapper(ILifetimeScope rootContainer)
        {
            this.RootContainer = rootContainer;
        }

        public void Initialize()
        {
            // WarmUpServicesAsync returns right after queuing its task, so this measurement covers
            // only the scheduling.
            MeasuredInvoke(() => WarmUpServicesAsync());
            var factory = RootContainer.Resolve<IIndependentSingletonsCollectionFactory>();
            var singletonsCollection = factory.Create();
            // The returned tasks are waited on only at the end of Initialize. This means the
            // singletons go into main container configuration before their initialization has
            // necessarily finished.
            var initializationTasks = RootContainer.Resolve<IIndependentSingletonsInitializer>().BeginInitializationAsync(singletonsCollection);
            MemoryMonitorService.Initialize(RootContainer.Resolve<Core.Framework.Extension.Application.Instrumentation.Performance.IMemoryStatusService>());
            MeasuredInvoke(() => this.InitializeThirdPartyLibraries());
            MeasuredInvoke(() => this.InitializeStaticServices());
            var mainContainer = MeasuredInvoke(() => this.CreateMainContainer(singletonsCollection), "CreateMainContainer");
            MeasuredInvoke(() => this.InitializeMainContainerObservers(mainContainer), "InitializeMainContainerObservers");
            // Task.WaitAll blocks the calling thread. If any task faults, it throws an
            // AggregateException, and BeginInitializeAsync is never reached.
            MeasuredInvoke(() => { Task.WaitAll(initializationTasks); }, "Waiting for independent singleton initialization");
            mainContainer.Resolve<IMainApplicationInitializer>().BeginInitializeAsync();
        }

        /// <summary>
        /// Attaches the observers to the new container before the main initializer resolves any
        /// service from it.
        /// </summary>
        private void InitializeMainContainerObservers(IContainer mainContainer)
        {
            ContainerFeatureMonitor.StartIfNeeded(mainContainer);
            ContainerPerformanceService.AttachIfNeeded(mainContainer);
            ContainerLifetimeScopeInspectionService.AttachIfNeeded(mainContainer);
            TradeAppViewModelTroubleshootingService.Attach(mainContainer);
        }

        protected virtual void InitializeStaticServices()
        {
            WeakDelegateFactory.Initialize(new PclWeakDelegateImplementationFactory());
            AlgoExceptionExtensions.Initialize(new AlgoExceptionWrapper());
        }

        /// <summary>
        /// Resolves the factory from the root container and lets it register into a fresh builder,
        /// given the independent singletons, then builds the container. Factory lookup,
        /// configuration and build are each timed separately.
        /// </summary>
        private IContainer CreateMainContainer(IndependentSingletonsCollection independentSingletonsCollection)
        {
            _logger.Info("CreateMainContainer");

            IMainContainerFactory containerFactory;

            var containerBuilder = new Core.Container.Build.ContainerBuilder(100);

            IContainer container;

            using (Measure("CreateContainerWrapper"))
            {
                containerFactory = RootContainer.Resolve<IMainContainerFactory>();
            }

            using (Measure("Configure"))
            {
                containerFactory.Create(containerBuilder, independentSingletonsCollection);
            }

            using (Measure("Build"))
            {
                container = containerBuilder.Build();
            }

            return container;
        }

        /// <summary>
        /// The task is neither stored nor awaited, so Initialize continues at once.
        /// </summary>
        protected virtual void WarmUpServicesAsync()
        {
            Task.Run(() =>
                     {
                         using (Measure("BinaryFormatterWarmUp"))
                         {
                             BinaryFormatterWarmUp.WarmUp();
                         }
                     });
        }

        /// <summary>
        /// Called after singleton initialization has begun and before the static services are set
        /// up.
        /// </summary>
        protected virtual void InitializeThirdPartyLibraries()
        {
            // Do nothing by default
        }

        private static void MeasuredInvoke(System.Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info)
        {
            StartupPerformanceService.Instance.Measure(action, name, level);
        }

        /// <summary>
        /// Passes the function's result back through the measurement, as used to obtain the main
        /// container.
        /// </summary>
        private static T MeasuredInvoke<T>(System.Func<T> func, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info)
        {
            return StartupPerformanceService.Instance.Measure(func, name, level);
        }

        private static System.IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info)
        {
            return StartupPerformanceService.Instance.Measure(name, level);
        }
    }
}
