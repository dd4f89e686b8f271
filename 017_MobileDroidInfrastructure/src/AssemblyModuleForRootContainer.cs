using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.MvxConfiguration;
using Mobile.Droid.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure
{
	/// <summary>
	/// Services the Android start and the views reach through RootResolver before, or beside, the
	/// main container; each is one shared object for the whole process.
	/// </summary>
	public class AssemblyModuleForRootContainer : IAssemblyModule
	{
		public void RegisterServices(IContainerBuilder builder)
		{
			// Setup completes this one task and every view that waits for MvvmCross awaits it, so
			// it must be a single object.
			builder.RegisterSingleInstance<MvxInitializationTask, IMvxInitializationTask>();

			builder.RegisterSingleInstance<ForegroundUIThreadApplicationState, IForegroundUIThreadApplicationState>();
			builder.RegisterSingleInstance<TrimMemoryStatusService, ITrimMemoryStatusService>();
			builder.RegisterSingleInstance<OneTimeOperationSchedulerFactory, IOneTimeOperationSchedulerFactory>();
		}
	}
}
