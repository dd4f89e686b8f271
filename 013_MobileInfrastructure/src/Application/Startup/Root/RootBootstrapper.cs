/*
 * Runs the first startup stage over the root container and exposes its completion as the
 * Initialization task. StartInitialization attaches container performance monitoring, then runs a
 * fixed sequence of timed steps: UI thread executor, logger factory, exception handler,
 * RootResolver, main and UI thread task factories, root services, thread pool, MvvmCross setup and
 * the main bootstrapper strategy. The last step queues the UI-thread action that completes
 * Initialization. Later steps rely on static state set by earlier ones, so reordering them can
 * break startup.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Container;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Threading;
using MvvmCross.Core.Platform;
using StartupPerformanceService = Core.Framework.Extension.Application.Instrumentation.Performance.StartupPerformanceService;
using IComponentContextResolver = Core.Framework.Extension.Application.IComponentContextResolver;
using LoggerFactory = Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.Infrastructure.Application.Startup.Root
{
    public abstract class RootBootstrapper : IRootBootstrapper
    {
        protected readonly IContainer RootContainer;
        private readonly MvxSetup _mvxSetup;
        /// <summary>
        /// Only OnUIThreadFirstAction completes this source, and Initialization stays pending until
        /// it does.
        /// </summary>
        private readonly TaskCompletionSource<object> _initializationTaskCompletionSource = new TaskCompletionSource<object>();

        protected RootBootstrapper(IContainer rootContainer, MvxSetup mvxSetup)
        {
            this.RootContainer = rootContainer;
            this._mvxSetup = mvxSetup;
        }

        public void StartInitialization()
        {
            // Attached before any step resolves from the root container.
            ContainerPerformanceService.AttachIfNeeded(this.RootContainer);
            MeasuredInvoke(this.StartInitializationMeasured);
        }

        public Task Initialization
        {
            get { return this._initializationTaskCompletionSource.Task; }
        }

        protected T Resolve<T>()
        {
            return this.RootContainer.Resolve<T>();
        }

        private void StartInitializationMeasured()
        {
            MeasuredInvoke(this.InitializeUIThreadExecutor);
            // Runs early because classes used later, such as MainApplicationInitializer and
            // MainBootstrapper, create loggers through the static LoggerFactory in static fields.
            MeasuredInvoke(this.InitializeLoggerFactory);
            MeasuredInvoke(this.InitializeExceptionHandler);
            // Must come before main bootstrapping, because IndependentSingletonsCollectionFactory
            // resolves the buffer pool through RootResolver.
            MeasuredInvoke(this.InitializeRootResolver);
            MeasuredInvoke(this.InitializeMainThreadTaskFactory);
            MeasuredInvoke(this.InitializeUiThreadTaskFactory);
            MeasuredInvoke(this.InitializeRootServices);
            MeasuredInvoke(this.ConfigureThreadPool);
            MeasuredInvoke(this.InitializeMvx);
            MeasuredInvoke(this.InitializeMainBootstrapper);
            // Kept last so that Initialization completes only after every earlier step has
            // returned and the UI thread dispatcher has run the queued action.
            MeasuredInvoke(this.ScheduleUIThreadFirstAction);
        }

        private void InitializeMvx()
        {
            this._mvxSetup.Initialize();
        }

        /// <summary>
        /// Resolved only so the executor is created early; the instance is discarded.
        /// </summary>
        private void InitializeUIThreadExecutor()
        {
            this.Resolve<IUIThreadExecutor>();
        }

        private void InitializeMainThreadTaskFactory()
        {
            MainThread.Initialize(this.Resolve<MainThreadTaskFactory>());
        }

        private void InitializeUiThreadTaskFactory()
        {
            UIThread.Initialize(this.Resolve<UIThreadTaskFactory>());
        }

        private void InitializeExceptionHandler()
        {
            var exceptionHandler = this.Resolve<IMobileExceptionHandler>();
            exceptionHandler.Initialize();
        }

        private void InitializeLoggerFactory()
        {
            var loggerCreationStrategy = this.Resolve<ISwitchableLoggerCreationStrategy>();
            LoggerFactory.Initialize(loggerCreationStrategy);
        }

        private void InitializeRootResolver()
        {
            RootResolver.Initialize(this.Resolve<IComponentContextResolver>());
        }

        /// <summary>
        /// Resolves the two application state services so they exist from startup. Subclasses may
        /// add more.
        /// </summary>
        protected virtual void InitializeRootServices()
        {
            this.Resolve<IForegroundApplicationState>();
            this.Resolve<Common.Infrastructure.Application.IActiveApplicationState>();
        }

        private void ConfigureThreadPool()
        {
            this.Resolve<IThreadPoolConfigurator>().Configure();
        }

        private void ScheduleUIThreadFirstAction()
        {
            this.Resolve<IUIThreadDispatcher>().ExecuteAsync(this.OnUIThreadFirstAction, DispatcherPriority.Middle, PublicCancellationToken.None);
        }

        private void InitializeMainBootstrapper()
        {
            var initializationStrategy = this.Resolve<IMainBootstrapperInitializationStrategy>();

            initializationStrategy.StartInitialization();
        }

        /// <summary>
        /// Completes Initialization with a null result. An override that skips the base call leaves
        /// Initialization pending forever.
        /// </summary>
        protected virtual void OnUIThreadFirstAction()
        {
            this._initializationTaskCompletionSource.SetResultInMainThread(null);
        }

        protected static void MeasuredInvoke(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info)
        {
            StartupPerformanceService.Instance.Measure(action, name, level);
        }
    }
}
