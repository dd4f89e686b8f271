/*
 * Wraps Firebase Remote Config so A/B testing code can read string values and refresh them in the
 * background. When Google Play Services are reported unavailable, it does nothing and reads return
 * an empty string. The constructor applies default settings and keeps the resulting task.
 * FetchConfigAsync waits for network access if there is none, then waits for that settings task,
 * then fetches and activates. GetStringValue reads whatever values are currently active.
 */
using System;
using System.Threading.Tasks;

using Android.Gms.Extensions;

using Firebase.RemoteConfig;

using Xamarin.Essentials;

using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;

using Common.Domain.Application.Configuration;

using Mobile.Infrastructure.Network;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Mobile.ViewModels.AbTesting;

namespace Mobile.Droid.miriNex.AbTesting
{
	public class FirebaseRemoteConfigService : IFirebaseRemoteConfigService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FirebaseRemoteConfigService");

		private readonly FirebaseRemoteConfig _firebaseRemoteConfig;
		/// <summary>
		/// Kept so FetchConfigAsync can wait for the settings to be applied before the first fetch;
		/// null when Play Services were unavailable at construction.
		/// </summary>
		private readonly Android.Gms.Tasks.Task _firebaseRemoteConfigInitializationTask;

		/// <summary>
		/// Cache expiry of one day (24 × 60 × 60 = 86400 seconds). The constructor sets it to 0 for
		/// local builds, so fetched values count as stale at once.
		/// </summary>
		private readonly int _cacheExpirationInSeconds = 86400;
		
		public FirebaseRemoteConfigService()
		{
			if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
			{
				if (((IBuildConfiguration) MobileBuildConfiguration.Instance).IsLocalBuild)
				{
					_cacheExpirationInSeconds = 0;
				}

				_firebaseRemoteConfig = FirebaseRemoteConfig.Instance;
			
				var firebaseRemoteConfigSettings = new FirebaseRemoteConfigSettings.Builder().Build();

				_firebaseRemoteConfigInitializationTask = _firebaseRemoteConfig.SetConfigSettingsAsync(firebaseRemoteConfigSettings);
			}
		}

		/// <summary>
		/// Falls back to an empty string when Play Services are unavailable, when the instance is
		/// null, or when GetString returns null. Every call logs the key and the result.
		/// </summary>
		public string GetStringValue(string key)
		{
			string result = string.Empty;

			if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
			{
				string stringValue = _firebaseRemoteConfig?.GetString(key);

				if (stringValue != null)
				{
					result = stringValue;
				}
			}

			_logger.Info($"GetStringValue with key: {key} - {result}");

			return result;
		}

		/// <summary>
		/// Because this is async void, callers can neither await it nor see its exceptions, so
		/// every failure is caught below and logged as a warning.
		/// </summary>
		public async void FetchConfigAsync()
		{
			try
			{
				if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
				{
					await HasInternetConnection();

					// Checked only after the network wait; the instance is null when Play Services
					// were unavailable at construction.
					if (_firebaseRemoteConfig == null) return;
					
					_logger.Info("Wait for firebase settings initialization");

					await _firebaseRemoteConfigInitializationTask.AsAsync();

					_logger.Info("Start fetching remote configuration");
					
					await _firebaseRemoteConfig.FetchAsync(_cacheExpirationInSeconds);
				
					// The returned activation task is not awaited; it is only written to the log.
					var activeTask = _firebaseRemoteConfig.Activate();
					
					_logger.Info($"Finish fetching remote configuration. Activate: {activeTask}");
				}
			}
			catch (Exception e)
			{
				_logger.Warn(e, "Fetching configuration failed");
			}
		}

		/// <summary>
		/// Returns at once when any network access exists. Otherwise it waits for the resolver to
		/// finish initializing before resolving the connectivity provider, then waits for its
		/// connected signal.
		/// </summary>
		private static async Task HasInternetConnection()
		{
			if (Connectivity.NetworkAccess != NetworkAccess.None) return;
			
			_logger.Info("No internet. Wait for full loading and internet connection to fetch remote configuration");

			await Resolver.Instance.InitializedTask;
			await Resolver.Instance.Resolve<INetworkStateBecomesConnectedProvider>().BecomesConnected;
		}
	}
}
