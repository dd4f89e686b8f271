using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Connection;
using Common.Domain.Hub.Configurations;
using Core.Framework.Extension.Application.Configuration;
using System;
using System.Collections.Generic;

namespace Common.Domain.Application.Configuration
{
    /// <summary>
    /// Aggregates several smaller configuration contracts, so an implementer must supply all of
    /// their members.
    /// </summary>
    public interface IBuildConfiguration : IShowDevelopmentFeatures, IStandardHubConfiguration, IGUISettingsBuildConfiguration, IElronexBuildConfiguration, IMobileTutorialConfiguration
    {
        string ProxyListUrl { get; }
        ProxyConfigurationWithFixInfo ProxyList { get; }

        string ApplicationName { get; }

        string Title { get; }

        string Version { get; }

        string RevisionNumber { get; }

        string ProductName { get; }

        string SimplifiedProductName { get; }

        /// <summary>
        /// The same flag also appears on IInstrumentationConfigurationService, so both sources
        /// should agree.
        /// </summary>
        bool IsLocalBuild { get; }

        /// <summary>
        /// Broker's plant id which is used to determine if this or another broker is now pinned.
        /// This is kind of "broker id" as well
        /// </summary>
        [Obsolete("Use IServerParametersService.PlantId instead")]
        string PlantId { get; }

        /// <summary>
        /// Broker's product id which will be used instead of <see cref="SimplifiedBrokerName"/>.
        /// Introduced to fix the duplicate ProductName inconsistency with server, so we don't use the changing ProductName here anymore, but
        /// we use the immutable ProductId from the server.
        ///
        /// But when the immutable server value is not passed then <see cref="SimplifiedBrokerName"/> is used, so this way the app won't break.
        /// </summary>
        [Obsolete("Use IServerParametersService.ProductId instead")]
        string ProductId { get; }

        IBrokerInfo BrokerInfo { get; }

        /// <summary>
        /// Immutable broker name used for specific SimplifiedName server inconsistent states until we migrate to ProductId
        /// </summary>
        [Obsolete("Use IServerParametersService.ImmutableSimplifiedBrokerName instead")]
        string ImmutableSimplifiedBrokerName { get; }

        string CBraltarUrl { get; }

        string CBraltarTroubleshootingUrl { get; }

        /// <summary>
        /// The same setting also appears on IInstrumentationConfigurationService.
        /// </summary>
        int MemoryLogMaxMessages { get; }

        int ServerWebSocketPort { get; }

        int SocketConnectTimeoutInSeconds { get; }

        int SslStreamAuthenticateTimeoutInSeconds { get; }

        string CTraderIdName { get; }

        bool FilterWhiteLabelAccounts { get; }

        bool IsSqaEnabled { get; }

        bool ShowAutochartists { get; }

        string SegmentToken { get; }

        bool SendPersonalDataToAnalytics { get; }

        bool SendAnonymousSegmentEvents { get; }

        bool IsSwapFreeEnabled { get; }

        bool IsFixApiAvailable { get; }

        IPartnerInfo PartnerInfo { get; }

        bool IgnoreTradingAccountAccessRightsForSymbolStatus { get; }

        string TwoComponentVersion { get; }

        AttributeHandlingMode RegistrationAttributeHandlingMode { get; }

        bool IsSolsatoBroker { get; }

        string KycDocsExamplesUrl { get; }

        /// <summary>
        /// Used as a divisor, so a value of zero would make integer division throw.
        /// </summary>
        int RevenueDivider { get; }

        bool IsGoogleAuthEnabled { get; }

        bool IsFacebookAuthEnabled { get; }

        string AppsFlyerKey { get; }

        string GATrackId { get; }

        string GcmTokenSendUrl { get; }

        string AppCenterSecretKey { get; }

        string DeeplinkHost { get; }

        string ApplicationId { get; }

        string MarketUrl { get; }

        string CTraderWebUrl { get; }

        bool IsChatWithBrokerEnabled { get; }

        bool IsApplicationVersionConsistencyCheckEnabled { get; }

        bool IsNotEnoughBalanceRedirectEnabled { get; }

        bool IsKycScoringEnable { get; }

        bool IsAreaChartSelectedByDefault { get; }

        bool IsCopyEnabled { get; }

        bool HideCopyHelpMessageButton { get; }

        string ShareTermsLink { get; }
        bool IsBottomMenuEnabled { get; }

        bool ShowRefer { get; }

        /// <summary>
        /// Null means no attribution system is configured.
        /// </summary>
        AttributionSystem? AttributionSystem { get; }

        bool AgreementNeedConfirm { get; }

        bool MaintenanceModeEnabled { get; }

        bool ShowLeverageRequest { get; }

        bool ShowMarketSentiments { get; }

        bool ShowTradingCentral { get; }

        bool SendFacebookAnalytics { get; }

        MobileFeaturedBrokersConfiguration FeaturedBrokersConfiguration { get; }

        bool SendFirebaseAnalytics { get; }

        bool CustomSolsatoAuthScreen { get; }

        bool DisableSignOutButton { get; }

        int MaxPositionsAndOrdersPerChart { get; }

        BlotterConfiguration BlotterConfiguration { get; }

        bool ShowPromptReview { get; }

        int PromptReviewProfit { get; }

        bool IsDepositAppEnabled { get; }

        /// <summary>
        /// The same flag also appears on IFundsManagementBuildConfiguration.
        /// </summary>
        bool IsFundsManagementEnabled { get; }

        EmbeddedDepositWithdrawalConfiguration EmbeddedDepositWithdrawalConfiguration { get; }

        string MaintenanceUrl { get; }

        /// <summary>
        /// Addresses pinged to diagnose the network. Null keeps the public resolvers that
        /// KnownServersListProvider names.
        /// </summary>
        IReadOnlyCollection<string> KnownServers { get; }

        string BranchApiKey { get; }

        bool IsAbTestingEnabled { get; }

        string CustomLinkScheme { get; }
    }
}
