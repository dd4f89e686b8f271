/*
 * Registers the Android implementations of infrastructure services with the dependency container,
 * each bound to the interface that consumers resolve. The registrations fall into groups:
 * application and platform identity, then navigation and back-press handling, then memory cleanup,
 * notification ids, culture saving, shared files and a UI-thread cache.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Common.Infrastructure.Connection.Connections;
using Common.Infrastructure.Server.Services;
using Mobile.Droid.Infrastructure.Analytic.Monitors;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.Connection;
using Mobile.Droid.Infrastructure.Localization;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.PromptReview;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Infrastructure.Analytic.Monitors;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.PromptReview;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Main;

namespace Mobile.Droid.Infrastructure
{
	/// <summary>
	/// Android services of the main container. Every one is a single instance: the monitors and the
	/// allowance service subscribe to events for the life of the container, the rest are stateless
	/// services and factories that every consumer shares.
	/// </summary>
	public class AssemblyModule : IAssemblyModule
	{
		/// <summary>
		/// Each RegisterSingleInstance&lt;TImpl, TService&gt; maps the interface to its Android
		/// class.
		/// </summary>
		public void RegisterServices(IContainerBuilder builder)
		{
			builder.RegisterSingleInstance<DroidApplicationStartupHandler, IApplicationStartupHandler>();
			builder.RegisterSingleInstance<DroidConnectionAllowanceService, IConnectionAllowanceService>();
			builder.RegisterSingleInstance<AndroidPlatformKindProvider, IPlatformKindProvider>();
			builder.RegisterSingleInstance<DroidPlatformNameProvider, IPlatformNameProvider>();
			builder.RegisterSingleInstance<DroidApplicationTypeStringProvider, IApplicationTypeStringProvider>();
			builder.RegisterSingleInstance<DroidAppleTokenProvider, IAppleTokenProvider>();
			builder.RegisterSingleInstance<DroidAnalyticServiceDeviceTokenSender, IAnalyticServiceDeviceTokenSender>();
			builder.RegisterSingleInstance<DroidPromptReviewDialogService, IPromptReviewDialogService>();
			builder.RegisterSingleInstance<DroidSpecificStringProvider, IPlatformSpecificStringProvider>();

			// Navigation group: back-press handling on the UI thread, the factory for back-stack
			// synchronization services, and the monitor that hides the keyboard on navigation.
			builder.RegisterSingleInstance<BackPressedUIThreadHandler, IBackPressedUIThreadHandler>();
			builder.RegisterSingleInstance<BackStackSynchronizationServiceFactory, IBackStackSynchronizationServiceFactory>();
			builder.RegisterSingleInstance<HideKeyboardOnNavigationMonitor, IHideKeyboardOnNavigationMonitor>();

			builder.RegisterSingleInstance<DroidMemoryCleanupUIThreadService, IDroidMemoryCleanupUIThreadService>();
			builder.RegisterSingleInstance<NotificationIdGenerator, INotificationIdGenerator>();
			builder.RegisterSingleInstance<SaveCurrentCultureToDroidSharedPreferencesMonitor, ISaveCurrentCultureToDroidSharedPreferencesMonitor>();
			builder.RegisterSingleInstance<TemporarySharedFilesService, ITemporarySharedFilesService>();
			// Open generic registration: each closed ICacheUIThreadService<K,V> resolves to
			// CacheUIThreadService<K,V>. For example, <string,int> and <string,long> are different
			// types, so each gets its own cache.
			builder.RegisterSingleInstanceGeneric(typeof(CacheUIThreadService<,>)).As(typeof(ICacheUIThreadService<,>));
		}
	}
}
