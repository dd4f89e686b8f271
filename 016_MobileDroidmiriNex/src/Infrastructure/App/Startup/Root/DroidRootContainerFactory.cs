/*
 * Builds the root dependency container for Android. After the base registrations it adds three
 * assembly modules: this app's, the shared Android infrastructure's and the Android view models'.
 * It then registers the application object passed to the constructor.
 */
using Core.Container;
using Core.Container.Build;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.ViewModels.Services;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.ViewModels;
using Mobile.ViewModels.Chart.Colors;
using Core.Container.Modules;
using Mobile.Droid.miriNex.Infrastructure.Container;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.Infrastructure;
using MvvmCross.Core.Platform;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Root
{
    public class DroidRootContainerFactory : RootContainerFactory
    {
        private readonly DroidApplication _droidApplication;

        public DroidRootContainerFactory(DroidApplication droidApplication)
        {
            _droidApplication = droidApplication;
        }

        protected override void FillRegistrations(ContainerBuilder builder)
        {
            base.FillRegistrations(builder);
            builder.RegisterModule(new AssemblyModuleForRootContainer());
            builder.RegisterModule(new Mobile.Droid.Infrastructure.AssemblyModuleForRootContainer());
            builder.RegisterModule(new Mobile.Droid.ViewModels.AssemblyModuleForRootContainer());
            // Registering the existing instance makes all four interfaces below resolve to the
            // same application object the factory was given, rather than to new instances.
            builder.RegisterInstance(_droidApplication)
                .As<IDeviceOrientationProvider>()
                .As<Mobile.Droid.Infrastructure.Services.IDroidMemoryUIThreadEventsSource>()
                .As<IDroidApplication>()
                .As<Mobile.Droid.miriNex.Infrastructure.Persistence.IDroidSharedPreferencesProvider>();
        }
    }
}
