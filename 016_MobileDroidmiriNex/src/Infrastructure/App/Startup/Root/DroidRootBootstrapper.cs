/*
 * Runs the Android part of root startup. The constructor runs the export-attribute assertion
 * check. InitializeRootServices resolves the UI-thread executor before the base services. It then
 * runs the optional A/B testing fetch, creates Android application-state and monitoring services,
 * and initializes the bundle-clearing service, wrapping the two helper steps in MeasuredInvoke. On
 * the first UI-thread action it installs the Android system trace implementation.
 */
using Core.Container;
using Common.Domain.Performance;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.Droid.miriNex.Infrastructure.Container;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection;
using Mobile.Droid.miriNex.Services.Trace;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.AbTesting;
using Core.Framework.Extension.Cancellation;
using MvvmCross.Core.Platform;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Root
{
    public class DroidRootBootstrapper : RootBootstrapper
    {
        public DroidRootBootstrapper(IContainer rootContainer, MvxSetup mvxSetup) : base(rootContainer, mvxSetup)
        {
            DroidExportAttributesAssertionService.AssertIfNeeded();
        }

        protected override void InitializeRootServices()
        {
            // Resolved before base.InitializeRootServices, so the executor already exists while
            // the base root services are created.
            Resolve<IUIThreadExecutor>();
            base.InitializeRootServices();
            MeasuredInvoke(InitializeAbTestingToolIfNeed);
            Resolve<IAliveApplicationState>();
            Resolve<ILastActivityWasMediaPickerWhenAppWasKilledDetector>();
            Resolve<Mobile.Droid.Infrastructure.ActivityLifecycle.IMainActivityUIThreadApplicationState>();
            Resolve<Mobile.Droid.Infrastructure.Application.IForegroundUIThreadApplicationState>();
            Resolve<IDroidCachedCultureUIThreadService>();
            Resolve<Mobile.Infrastructure.Services.IRegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor>();
            MeasuredInvoke(InitializeBundleService);
        }

        private void InitializeAbTestingToolIfNeed()
        {
            // The remote config fetch is started only when A/B testing is enabled, and its result
            // is not awaited, so root startup continues while it loads.
            if (MobileBuildConfiguration.Instance.IsAbTestingEnabled)
            {
                Resolve<IFirebaseRemoteConfigService>().FetchConfigAsync();
            }
        }
        
        /// <summary>
        /// Being async void, MeasuredInvoke only covers the part up to the first await, and an
        /// exception from Initialize cannot be caught by the caller.
        /// </summary>
        private async void InitializeBundleService()
        {
            await Resolve<IClearBundleIfNeededService>().Initialize(PublicCancellationToken.None);
        }

        protected override void OnUIThreadFirstAction()
        {
            base.OnUIThreadFirstAction();
            Mobile.ViewModels.Services.Performance.SystemTrace.Initialize(new DroidSystemTrace());
        }
    }
}
