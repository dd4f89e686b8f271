/*
 * Keeps the locally stored KYC GUI settings in line with the server and reports readiness. Each
 * connection-ready change and each profile-management availability invalidation clears IsReady. If
 * the connection is ready and profile management is available, the provider asks for the server's
 * settings version. When the stored version differs, it fetches zipped settings, translates them,
 * stores them and becomes ready. When the versions match, it becomes ready without fetching. Only
 * success callbacks are attached, so IsReady stays false until a later reset leads to a successful
 * response.
 */
using System;
using System.Diagnostics;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.Promises;
using Common.Domain.Parameters;
using Common.Domain.ProfileManagement;
using Common.Domain.Promises;
using Common.Domain.ValueSources;
using Common.Infrastructure.Server.GuiSettings.Kyc;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Server.ProfileManagement
{
	[Export(InstanceKind.Single, typeof(IKycSettingsProvider))]
	public class KycSettingsProvider : ReadyStatusProviderBase, IKycSettingsProvider
	{
		private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
		private readonly IKycGuiSettingsStorage _kycGuiSettingsStorage;
		private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;
		private readonly IServerParametersService _serverParametersService;
		/// <summary>
		/// Times one settings fetch. It is restarted when the request is sent and stopped after
		/// translation, which lets the log split network time from translation time.
		/// </summary>
		private readonly Stopwatch _stopwatch;
		private readonly IKycGuiSettingsInfoTranslator _translator;

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KycSettingsProvider");

		public KycSettingsProvider(IKycGuiSettingsStorage kycGuiSettingsStorage, 
									ICIdMainConnectionManager cIdMainConnectionManager,
									IKycGuiSettingsInfoTranslator translator, 
									IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource,
									IServerParametersService serverParametersService) : base(ThreadKind.Main)
		{
			_kycGuiSettingsStorage = kycGuiSettingsStorage;
			_cIdMainConnectionManager = cIdMainConnectionManager;
			_translator = translator;
			_profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;
			_serverParametersService = serverParametersService;

			_stopwatch = new Stopwatch();

			_cIdMainConnectionManager.IsReadyChanged += ResetReadyStatusAndTryToSendVersionRequest;
			_profileManagementAvailabilityValueSource.Invalidated += OnProfileManagementAvailabilityInvalidated;

			// Runs once at construction so that a connection already ready when the provider is
			// built still triggers a version check.
			ResetReadyStatusAndTryToSendVersionRequest();
		}

		/// <summary>
		/// Reads straight from storage and can hold older settings while IsReady is false.
		/// </summary>
		public Core.GuiSettings.Kyc.KycGuiSettings Settings
		{
			get
			{
				return _kycGuiSettingsStorage.SettingsInfo.Settings;
			}
		}

		private void OnProfileManagementAvailabilityInvalidated()
		{
			ResetReadyStatusAndTryToSendVersionRequest();
		}

		private void ResetReadyStatusAndTryToSendVersionRequest()
		{
			// Cleared first, so consumers see not-ready even when no request can be sent yet.
			IsReady = false;

			if(_cIdMainConnectionManager.IsReady)
			{
				// Compared with true, so a null availability counts as unavailable.
				if(_profileManagementAvailabilityValueSource.Value == true)
				{
					SendVersionRequest();
				}
			}
		}

		private void SendVersionRequest()
		{
			var versionRequest = new ProtoCIDGuiSettingsVersionReq
			{
				BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
				SettingsType = ProtoCIDGuiSettingsType.Kyc
			};

			_cIdMainConnectionManager
				.SendRequestAsPromise(versionRequest)
				.OnSuccess(OnReceivedSettingsVersion);
		}

		private void OnReceivedSettingsVersion(PromiseResultWithResponse resultWithResponse)
		{
			var versionResult = (ProtoCIDGuiSettingsVersionRes)resultWithResponse.Response;
			var localSettingsVersion = _kycGuiSettingsStorage.SettingsInfo.Version;

			_logger.Info( $"Local KYC settings version: {localSettingsVersion}");

			// Any inequality triggers a full download, whether the server version is newer or
			// older. IsReady is set only after the settings are stored.
			if(localSettingsVersion != versionResult.CurrentVersion)
			{
				SendSettingsRequest();
				return;
			}

			IsReady = true;
		}

		private void SendSettingsRequest()
		{
			_logger.Info($"Send KYC ProtoCIDGetGuiSettingsReq");
			// Restart resets the elapsed time to zero, so an earlier timing left over from a
			// previous fetch does not carry into this one.
			_stopwatch.Restart();

			var getSettingsRequest = new ProtoCIDGetGuiSettingsReq()
			{
				BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
				SettingsType = ProtoCIDGuiSettingsType.Kyc,
				IsZipped = true
			};

			_cIdMainConnectionManager
				.SendRequestAsPromise(getSettingsRequest)
				.OnSuccess(OnReceivedSettings);
		}

		private void OnReceivedSettings(PromiseResultWithResponse resultWithResponse)
		{
			// Captured before translation. For example, 1.2s here and 1.5s after Stop gives
			// TranslateTime 0.3s and TotalTime 1.5s.
			var timeTakenToGetSettings = _stopwatch.Elapsed;
			var getSettingsResult = (ProtoCIDGetGuiSettingsRes)resultWithResponse.Response;
			
			var kycGuiSettings = _translator.ToDomain(getSettingsResult);
			
			_stopwatch.Stop();
			_logger.Info( $"Get KYC ProtoCIDGetGuiSettingsRes: {timeTakenToGetSettings}\r\n" +
						  $"TranslateTime: {_stopwatch.Elapsed - timeTakenToGetSettings}\r\n" +
						  $"TotalTime: {_stopwatch.Elapsed}");   

			// Settings are stored before IsReady is set, so ready listeners read the new settings.
			_kycGuiSettingsStorage.Store(kycGuiSettings);

			IsReady = true;
		}
		
		public void Dispose()
		{
			_cIdMainConnectionManager.IsReadyChanged -= ResetReadyStatusAndTryToSendVersionRequest;
			_profileManagementAvailabilityValueSource.Invalidated -= OnProfileManagementAvailabilityInvalidated;
		}
	}
}
