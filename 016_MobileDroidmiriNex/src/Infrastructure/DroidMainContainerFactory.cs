/*
 * Builds the main dependency container for Android. The base platform registrations run first,
 * then the modules of this assembly, Mobile.Droid.Infrastructure and Mobile.Droid.ViewModels are
 * added.
 */
using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.ViewModels;
using Mobile.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.App.KeepAlive;
using Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class DroidMainContainerFactory : MainContainerFactoryBase
    {
        public DroidMainContainerFactory(ILifetimeScope rootContainer, IBuildConfiguration buildConfiguration) 
            : base(buildConfiguration, rootContainer)
        {
        }

        protected override void RegisterPlatformSpecific(IContainerBuilder builder)
        {
            base.RegisterPlatformSpecific(builder);

            builder.RegisterModule(new AssemblyModule());
            builder.RegisterModule(new Mobile.Droid.Infrastructure.AssemblyModule());
            builder.RegisterModule(new Mobile.Droid.ViewModels.AssemblyModule());

            // The keep-alive alarm types are registered only when silent start is enabled.
            // AlarmEventSource is registered under both IAlarmSource and IAlarmHandler, and
            // KeepAliveService under its own type.
            if (MobileBuildConfiguration.Instance.IsSilentStartEnabled)
            {
                builder.RegisterSingleInstance<AlarmEventSource, IAlarmSource, IAlarmHandler>();
                builder.RegisterSingleInstance<SingularAlarmCreator, ISingularAlarmCreator>();
                builder.RegisterSingleInstanceAsSelf<KeepAliveService>();
            }
        }
    }
}
