/*
 * Entry activity that records the launch URI, waits for the app to finish initializing and then
 * replaces itself with MainActivity. OnCreate reads the URI from the intent, falling back to
 * shared-content handling, and keeps it in the static LaunchUri so it outlives this activity. Once
 * Resolver reports initialization, either the startup handler is started with that URI or a flag
 * is set instead; a UI-thread task then opens MainActivity without animation and finishes the
 * splash screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Transitions;
using Common.Domain;
using Common.Domain.Performance;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Navigation.Initial;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Bootstrapper;
using LaunchMode = Android.Content.PM.LaunchMode;
using static Xamarin.Essentials.Platform;

namespace Mobile.Droid.miriNex.Views
{
	[Activity (Name = "mobile.droid.ctrader.views.main.SplashScreen")]
	[UsedImplicitly]
	public class SplashScreen : Activity
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger ("SplashScreen");

		public SplashScreen ()
		{
			_logger.Info("SplashScreen .ctor");
		}

		public static string LaunchUri
		{
			get;
			private set;
		}

		protected override void OnNewIntent (Intent intent)
		{
			using (StartupPerformanceService.Instance.Measure ("SplashScreen: OnNewIntent(Intent intent)", PerformanceEventLevel.Basic, PerformanceEventKind.Object))
			{
				// Unlike OnCreate, a new intent updates LaunchUri only from HandleIntent, without
				// the ActionSend fallback; a null result clears it.
				LaunchUri = HandleIntentService.HandleIntent(intent).LaunchUri;
				base.OnNewIntent (intent);
			}
		}

		protected override void OnCreate (Bundle bundle)
		{
			using (StartupPerformanceService.Instance.Measure ("SplashScreen: OnCreate()", PerformanceEventLevel.Basic, PerformanceEventKind.Object))
			{
				LaunchUri = HandleIntent(Intent);
				using (StartupPerformanceService.Instance.Measure ("SplashScreen base.OnCreate()", PerformanceEventLevel.Basic, PerformanceEventKind.Object))
				{
					base.OnCreate (bundle);
				}

				_logger.Info ($"{nameof (IsTaskRoot)} = {IsTaskRoot}");

				Resolver.Instance.ExecuteInMainThreadWhenInitialized (() =>
				{
					var startupNavigationSynchronizationService = Resolver.Instance.Resolve<IStartupNavigationSynchronizationService>();

					// When the flag is false it is only set to true, so a later SplashScreen
					// creation calls Start; MainActivity is scheduled in both cases.
					if (startupNavigationSynchronizationService.SplashScreenNavigationRequired)
					{
						Resolver.Instance.Resolve<IApplicationStartupHandler>().Start(LaunchUri);
					}
					else
					{
						startupNavigationSynchronizationService.SplashScreenNavigationRequired = true;
					}
					ScheduleStartMainActivity ();
				}, PublicCancellationToken.None);
			}
		}

		protected override void OnResume()
		{
			try
			{
				base.OnResume ();
			}
			catch (Exception e)
			{
				_logger.Error (e, "Error in OnResume");
				// Logs the failure and rethrows it, so it still reaches the caller.
				throw;
			}
		}

		private string HandleIntent(Intent intent) =>
			HandleIntentService.HandleIntent(intent).LaunchUri ?? 
				HandleIntentService.HandleIntentActionSend(intent);

		private void ScheduleStartMainActivity()
		{
			RootResolver.Instance.Resolve<IUIThreadDispatcher> ().ExecuteAsync (() =>
			{
				// Window.ExitTransition exists from API 21 on; clearing it together with
				// OverridePendingTransition(0, 0) makes the switch to MainActivity unanimated.
				if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop &&
					(Window != null))
				{
					Window.ExitTransition = null;
				}
				StartActivity (typeof (MainActivity));
				OverridePendingTransition (0, 0);
				// Finishing keeps Back from returning to the splash screen.
				Finish ();
			});
		}

		public override void OnRequestPermissionsResult (int requestCode, string[] permissions,
			Android.Content.PM.Permission[] grantResults)
		{
			// Forwards results to Xamarin.Essentials so that permission requests it made from this
			// activity complete.
			Xamarin.Essentials.Platform.OnRequestPermissionsResult (requestCode, permissions, grantResults);
			base.OnRequestPermissionsResult (requestCode, permissions, grantResults);
		}

		protected override void OnRestart ()
		{
			_logger.Info ("OnRestart");
			base.OnRestart ();
		}
	}
}
