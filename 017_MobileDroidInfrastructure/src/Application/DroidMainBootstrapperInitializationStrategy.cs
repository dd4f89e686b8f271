/*
 * Starts the main bootstrapper's initialization. When the Android main-thread feature is on, it is
 * queued through the main-thread task factory; otherwise it runs directly on the calling thread.
 */
using Mobile.Domain.Async;
using Mobile.Domain.Threading;
using Mobile.Infrastructure.Application.Startup.Main;

namespace Mobile.Droid.Infrastructure.Application
{
	public class DroidMainBootstrapperInitializationStrategy : IMainBootstrapperInitializationStrategy
	{
		private readonly IMainBootstrapper _mainBootstrapper;

		public DroidMainBootstrapperInitializationStrategy(IMainBootstrapper mainBootstrapper)
		{
			_mainBootstrapper = mainBootstrapper;
		}

		/// <summary>
		/// Being async void, this gives callers no task, so they cannot await the queued
		/// initialization.
		/// </summary>
		public async void StartInitialization()
		{
			if (DroidMainThreadFeature.IsOn)
			{
				await MainThread.TaskFactory.StartNew(InitializeSynchronously);
			}
			else
			{
				InitializeSynchronously();
			}
		}

		private void InitializeSynchronously()
		{
			_mainBootstrapper.Initialize();
		}
	}
}
