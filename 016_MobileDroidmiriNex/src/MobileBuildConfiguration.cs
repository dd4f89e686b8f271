/*
 * Supplies the app's build configuration as one lazily created instance. Instance triggers Load,
 * which checks for the settings file and deserializes it strictly with Newtonsoft.Json into this
 * class. Load throws on a missing file, an unknown key or a null result. The init-only properties
 * are plain data grouped by concern, and the explicit interface members hand out the nested
 * settings objects through their interface types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Connection;
using Newtonsoft.Json;

namespace Mobile.Droid.miriNex
{
	/// <summary>
	/// The app's build configuration. Its values are the settings file that ships with the app
	/// (Assets/BuildConfiguration.json, copied beside the program), read once at first use; a
	/// member the file does not name keeps its default, a name the file has and this class does not
	/// is an error.
	/// </summary>
	public class MobileBuildConfiguration : IDroidBuildConfiguration
	{
		public const string SettingsFileName = "BuildConfiguration.json";

		/// <summary>
		/// Lazy in its default thread-safe mode runs Load once even under concurrent first reads;
		/// if Load throws, that exception is cached and rethrown on every later read of Instance.
		/// </summary>
		private static readonly Lazy<MobileBuildConfiguration> _instance = new Lazy<MobileBuildConfiguration>(Load);

		public static MobileBuildConfiguration Instance => _instance.Value;

		/// <summary>
		/// Recomputed on every read from AppContext.BaseDirectory, giving
		/// &lt;base&gt;/Assets/BuildConfiguration.json; Load evaluates it several times.
		/// </summary>
		public static string SettingsFilePath => Path.Combine(AppContext.BaseDirectory, "Assets", SettingsFileName);

		private static MobileBuildConfiguration Load()
		{
			// A missing file raises FileNotFoundException carrying this message and the full path.
			if (!File.Exists(SettingsFilePath))
				throw new FileNotFoundException($"The app's build configuration {SettingsFileName} is not beside the program", SettingsFilePath);

			// Makes an unmatched JSON property raise JsonSerializationException; without this
			// setting it would be skipped silently.
			var settings = new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error };
			// When the text deserializes to null, as a bare JSON null does, the ?? throw turns
			// that into InvalidDataException, so Instance never yields null.
			return JsonConvert.DeserializeObject<MobileBuildConfiguration>(File.ReadAllText(SettingsFilePath), settings)
				?? throw new InvalidDataException($"{SettingsFilePath} holds no build configuration");
		}

		// IDroidBuildConfiguration
		public TimeSpan BackgroundActivityTimeout { get; init; }
		/// <summary>
		/// Json.NET reads TimeSpan values from strings such as "00:00:30"; an absent key leaves
		/// TimeSpan.Zero.
		/// </summary>
		public TimeSpan DefaultKeepAlivePeriod { get; init; }
		public bool IsSilentStartEnabled { get; init; }

		// Connection: the proxies and ports of the servers.
		public string ProxyListUrl { get; init; }
		/// <summary>
		/// Nested object; absent or null in the file leaves this null.
		/// </summary>
		public ProxyConfigurationWithFixInfo ProxyList { get; init; }
		/// <summary>
		/// Ports and timeouts are ints; an absent key leaves 0.
		/// </summary>
		public int ServerWebSocketPort { get; init; }
		public int HubWebSocketPort { get; init; }
		public string SSOUrl { get; init; }
		public int SocketConnectTimeoutInSeconds { get; init; }
		public int SslStreamAuthenticateTimeoutInSeconds { get; init; }

		// Product
		public string ApplicationName { get; init; }
		public string Title { get; init; }
		public string Version { get; init; }
		public string TwoComponentVersion { get; init; }
		public string RevisionNumber { get; init; }
		public string ProductName { get; init; }
		public string SimplifiedProductName { get; init; }
		public bool IsLocalBuild { get; init; }
		public string PlantId { get; init; }
		public string ProductId { get; init; }
		public string ImmutableSimplifiedBrokerName { get; init; }
		public string ApplicationId { get; init; }
		public string CTraderIdName { get; init; }
		public BrokerInfo BrokerInfo { get; init; }
		/// <summary>
		/// Explicit interface members are not public members of the class, so the serializer
		/// ignores them and binds only the public BrokerInfo, which they return unchanged.
		/// </summary>
		IBrokerInfo IBuildConfiguration.BrokerInfo => BrokerInfo;
		public PartnerSettings PartnerInfo { get; init; }
		IPartnerInfo IBuildConfiguration.PartnerInfo => PartnerInfo;
		public bool IsSolsatoBroker { get; init; }
		public bool IsElronexBroker { get; init; }
		public ElronexBrokerInfo ElronexBrokerInfo { get; init; }
		IElronexBrokerInfo IElronexBuildConfiguration.ElronexBrokerInfo => ElronexBrokerInfo;
		public GUISettingsStorage GUISettingsStorage { get; init; }
		/// <summary>
		/// Enums accept either the member name as a string or its number in the file.
		/// </summary>
		public AttributeHandlingMode RegistrationAttributeHandlingMode { get; init; }

		// Addresses the app opens or posts to.
		public string CBraltarUrl { get; init; }
		public string CBraltarTroubleshootingUrl { get; init; }
		public string KycDocsExamplesUrl { get; init; }
		public string GcmTokenSendUrl { get; init; }
		public string DeeplinkHost { get; init; }
		public string CustomLinkScheme { get; init; }
		public string MarketUrl { get; init; }
		public string CTraderWebUrl { get; init; }
		public string ShareTermsLink { get; init; }
		public string MaintenanceUrl { get; init; }
		/// <summary>
		/// Filled from a JSON array; an absent key leaves null, not an empty collection.
		/// </summary>
		public IReadOnlyCollection<string> KnownServers { get; init; }

		// Analytics and attribution: keys empty, sending off.
		public string SegmentToken { get; init; }
		public string AppsFlyerKey { get; init; }
		public string GATrackId { get; init; }
		public string AppCenterSecretKey { get; init; }
		public string BranchApiKey { get; init; }
		/// <summary>
		/// Nullable, so an absent or null value stays null rather than becoming the enum's zero
		/// value.
		/// </summary>
		public AttributionSystem? AttributionSystem { get; init; }
		public bool SendPersonalDataToAnalytics { get; init; }
		public bool SendAnonymousSegmentEvents { get; init; }
		public bool SendFacebookAnalytics { get; init; }
		public bool SendFirebaseAnalytics { get; init; }
		public bool IsAbTestingEnabled { get; init; }

		// Test tools
		public bool ShowTestTools { get; init; }
		public bool ShowDevelopmentFeatures { get; init; }
		public int MemoryLogMaxMessages { get; init; }

		// Features
		public bool FilterWhiteLabelAccounts { get; init; }
		public bool IsSqaEnabled { get; init; }
		public bool ShowAutochartists { get; init; }
		public bool IsSwapFreeEnabled { get; init; }
		public bool IsFixApiAvailable { get; init; }
		public bool IgnoreTradingAccountAccessRightsForSymbolStatus { get; init; }
		/// <summary>
		/// An absent key leaves 0 here, as for every int in this class.
		/// </summary>
		public int RevenueDivider { get; init; }
		public bool IsGoogleAuthEnabled { get; init; }
		public bool IsFacebookAuthEnabled { get; init; }
		public bool IsChatWithBrokerEnabled { get; init; }
		public bool IsApplicationVersionConsistencyCheckEnabled { get; init; }
		public bool IsNotEnoughBalanceRedirectEnabled { get; init; }
		public bool IsKycScoringEnable { get; init; }
		public bool IsAreaChartSelectedByDefault { get; init; }
		public bool IsCopyEnabled { get; init; }
		public bool HideCopyHelpMessageButton { get; init; }
		public bool IsBottomMenuEnabled { get; init; }
		public bool ShowRefer { get; init; }
		public bool AgreementNeedConfirm { get; init; }
		public bool MaintenanceModeEnabled { get; init; }
		public bool ShowLeverageRequest { get; init; }
		public bool ShowMarketSentiments { get; init; }
		public bool ShowTradingCentral { get; init; }
		/// <summary>
		/// This and the other configuration objects below stay null when the file omits them.
		/// </summary>
		public MobileFeaturedBrokersConfiguration FeaturedBrokersConfiguration { get; init; }
		public bool CustomSolsatoAuthScreen { get; init; }
		public bool DisableSignOutButton { get; init; }
		public int MaxPositionsAndOrdersPerChart { get; init; }
		public BlotterConfiguration BlotterConfiguration { get; init; }
		public bool ShowPromptReview { get; init; }
		public int PromptReviewProfit { get; init; }
		public bool IsDepositAppEnabled { get; init; }
		public bool IsFundsManagementEnabled { get; init; }
		public EmbeddedDepositWithdrawalConfiguration EmbeddedDepositWithdrawalConfiguration { get; init; }
		public bool ShowTutorial { get; init; }
		public int TutorialInitialTimer { get; init; }
		public int TutorialCommonTimer { get; init; }

		/// <summary>
		/// The partner programme's links as the settings file gives them.
		/// </summary>
		public class PartnerSettings : IPartnerInfo
		{
			/// <summary>
			/// Bound from a key with this exact spelling; Json.NET matches names
			/// case-insensitively.
			/// </summary>
			public string ReferalUrlBase { get; init; }
			/// <summary>
			/// The empty-array initializer covers an absent key; an explicit null in the file still
			/// overwrites it with null.
			/// </summary>
			public RedirectDestination[] RedirectDestinations { get; init; } = new RedirectDestination[0];
		}
	}
}
