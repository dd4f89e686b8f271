/*
 * Adds Android steps to the shared main-application startup sequence through three overrides.
 * Before the resolver is initialized, it creates the monitor that saves the current culture to
 * shared preferences. Before first navigation, it starts the push system and resolves every custom
 * in-app event handler if Firebase or Facebook analytics is enabled. The startup step clears the
 * splash-screen navigation flag and starts the startup handler with the splash screen's launch
 * URI.
 */
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Core.Container;
using Mobile.Droid.miriNex.Navigation.Initial;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Pushes;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public class DroidMainApplicationInitializer : MainApplicationInitializer
    {
        public DroidMainApplicationInitializer(IBuildConfiguration buildConfiguration, IComponentContext mainContainer) 
            : base(buildConfiguration, mainContainer)
        {
        }
        
        protected override void InvokeStartupHandler()
        {
            Logger.Info("Trigger first navigate");
            // Cleared before Start is called, so the startup handler already sees the flag as
            // false when it runs.
            Resolve<IStartupNavigationSynchronizationService>().SplashScreenNavigationRequired = false;
            Resolve<IApplicationStartupHandler>().Start(SplashScreen.LaunchUri);
        }
        
        protected override void InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized()
        {
            base.InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized();
            
            Resolve<ISaveCurrentCultureToDroidSharedPreferencesMonitor>();
        }
        
        protected override void InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation()
        {
            base.InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation();
            
            Resolve<IPushSystemBootstrapper>().Start();
            
            if (BuildConfiguration.SendFirebaseAnalytics || BuildConfiguration.SendFacebookAnalytics)
            {
                // Resolving the collection creates every registered handler; the collection itself
                // is discarded.
                Resolve<IEnumerable<ICustomInAppEventHandler>>();
            }
        }
    }
}
