/*
 * Wires the mobile infrastructure layer into the dependency container. RegisterServices receives
 * an IContainerBuilder and maps concrete implementations to the interfaces that consumers ask for.
 * Nearly every mapping is a single instance; one type is registered under itself, and one
 * registration source is added only for the builder's own container. Many implementations share
 * one interface: push creators, blotter payload translators, custom in-app event handlers and
 * troubleshooting state providers. For those interfaces, what a consumer receives depends on how
 * the container treats repeated registrations of the same service. No state is kept; the builder
 * passed in is the only object touched.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Domain.CId;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers;
using Mobile.Infrastructure.Analytic.Monitors.CampaignData;
using Mobile.Infrastructure.Blotter.Translators;
using Mobile.Infrastructure.Blotter.Translators.Copy;
using Mobile.Infrastructure.Blotter.Translators.News;
using Mobile.Infrastructure.Blotter.Translators.Trade;
using Mobile.Infrastructure.CId;
using Mobile.Infrastructure.Connection.Managers;
using Mobile.Infrastructure.Container.Troubleshooting;
using Mobile.Infrastructure.Conversion;
using Mobile.Infrastructure.Network.Ping;
using Mobile.Infrastructure.Partner;
using Mobile.Infrastructure.Persistence;
using Mobile.Infrastructure.Pushes.Messages.Notifications;
using Mobile.Infrastructure.Pushes.Messages.Notifications.Formers;
using Mobile.Infrastructure.Pushes.Troubleshooting;
using Mobile.Infrastructure.Threading;
using Common.Domain.Application;
using Common.Domain.Persistence;
using Common.Infrastructure.Connection.Managers.ServerStateMachine;
using Common.Infrastructure.Persistence;
using Mobile.Infrastructure.Connection.Troubleshooting;

namespace Mobile.Infrastructure
{
	/// <summary>
	/// Implements IAssemblyModule, so the container setup calls RegisterServices with its builder;
	/// the class holds no fields, and every call issues the same sequence of registrations.
	/// </summary>
	public class AssemblyModule : IAssemblyModule
	{
		/// <summary>
		/// Each call below maps a concrete type to one or more service interfaces on the given
		/// builder; the comment groups are labels only and do not change how anything is
		/// registered.
		/// </summary>
		public void RegisterServices(IContainerBuilder builder)
		{
			// Pushes
			builder.RegisterSingleInstance<StopOutPushCreator, IPushCreator>();
			// Every push creator is registered against the same IPushCreator service, so a new
			// push type is added with one more line against that interface rather than a new
			// service.
			builder.RegisterSingleInstance<TakeProfitPushCreator, IPushCreator>();
			builder.RegisterSingleInstance<StopLossPushCreator, IPushCreator>();
			builder.RegisterSingleInstance<PendingOrderFilledPushCreator, IPushCreator>();
			builder.RegisterSingleInstance<MarginCall1PushCreator, IPushCreator>();
			builder.RegisterSingleInstance<MarginCall2PushCreator, IPushCreator>();
            builder.RegisterSingleInstance<MarginCall3PushCreator, IPushCreator>();
            builder.RegisterSingleInstance<PriceAlertPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<DepositWithdrawalPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<MixpanelPushCreator, IPushCreator>();

			// Managers
			builder.RegisterSingleInstance<ShowCreateAccountPageIfNoTradingAccountsService, IShowCreateAccountPageIfNoTradingAccountsService>();

			// Referral
			builder.RegisterSingleInstance<ReferralInstallParametersListener, IBranchParametersListener, IAppsFlyerParametersListener>();

            // One type is exposed under three interfaces in a single registration; together with
            // the referral listener above, IBranchParametersListener and
            // IAppsFlyerParametersListener each end up with two implementations.
            builder.RegisterSingleInstance<AttributionSystemsCampaignDataListener, IBranchParametersListener, IAppsFlyerParametersListener, IAttributionSystemsCampaignDataListener>(); // Analytic (propertiers)

            // Blotter
            builder.RegisterSingleInstance<BlotterAccountCreatedEventTranslator, IBlotterPayloadTranslator>();
            // Translators from all the groups below (news, calendar, login, trade and copy) share
            // IBlotterPayloadTranslator; the group labels do not create separate services.
            builder.RegisterSingleInstance<BlotterAutochartistEventTranslator, IBlotterPayloadTranslator>();
            
            // News
            builder.RegisterSingleInstance<BlotterCryptoNewsItemTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterEconomicNewsItemTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterTargetBlotterItemTranslator, IBlotterPayloadTranslator>();

            // Calendar
            builder.RegisterSingleInstance<BlotterEconomicCalendarEventTranslator, IBlotterPayloadTranslator>();

            // Login
            builder.RegisterSingleInstance<BlotterLoginEventTranslator, IBlotterPayloadTranslator>();

            // Trade
            builder.RegisterSingleInstance<BlotterPositionModifiedVolumeIncreasedEventTranslator, IBlotterPayloadTranslator>();
            // Position, deposit, withdrawal, copy-trading and order translators all sit under the
            // Trade label but are registered exactly like the translators in the other groups.
            builder.RegisterSingleInstance<BlotterPositionModifiedVolumeDecreasedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterPositionModifiedReversedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterPositionModifiedByStopOutEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterDepositEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterWithdrawalEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterPositionClosedByUserEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterPositionClosedByStopOutEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterPositionClosedByProtectionEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyReceivedCommissionsEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyPaidCommissionsEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyFollowingStartedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyFollowingStoppedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyFollowingStrategyProviderRemovedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyFollowingStrategyProviderResumedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyFollowingStrategyProviderStoppedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyFollowerAddedFundsEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyFollowerCreatedCopyingEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyFollowerStartedCopyingEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyFollowerStoppedCopyingEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyFollowerWithdrewFundsEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyStrategyProviderChangedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyStrategyProviderCreatedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyStrategyProviderRemovedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyStrategyProviderStartedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterCopyStrategyProviderStoppedEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterMarketOrderFilledEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterPendingOrderFilledEventTranslator, IBlotterPayloadTranslator>();
            builder.RegisterSingleInstance<BlotterOrderRejectedEventTranslator, IBlotterPayloadTranslator>();

            // Custom Events
            builder.RegisterSingleInstance<OrderFilledCustomInAppEventHandler, ICustomInAppEventHandler>();
            // All custom in-app event handlers share ICustomInAppEventHandler, in the same pattern
            // as the push creators and blotter translators.
            builder.RegisterSingleInstance<PellaRoCreatedCustomInAppEventHandler, ICustomInAppEventHandler>();
            builder.RegisterSingleInstance<KycScreenSubmittedCustomInAppEventHandler, ICustomInAppEventHandler>();
            builder.RegisterSingleInstance<KycScreenOpenCustomInAppEventHandler, ICustomInAppEventHandler>();
            builder.RegisterSingleInstance<KycScreenDetailsStepFilledCustomInAppEventHandler, ICustomInAppEventHandler>();
            builder.RegisterSingleInstance<KycScreenQuestionnaireStepFilledCustomInAppEventHandler, ICustomInAppEventHandler>();
            builder.RegisterSingleInstance<DepositAfterKycOpenedCustomInAppEventHandler, ICustomInAppEventHandler>();

            // Managers
            builder.RegisterSingleInstance<ServerConnectionStateTransition, IServerConnectionStateTransition>();

            // Troubleshooting
            builder.RegisterSingleInstance<PushSystemTroubleshootingStateProvider, ITroubleshootingServiceStateProvider>();
            // The push system, trade view model and threads providers all register against
            // ITroubleshootingServiceStateProvider, so they form another shared-interface set.
            builder.RegisterSingleInstance<TradeAppViewModelTroubleshootingStateProvider, ITroubleshootingServiceStateProvider>();
            builder.RegisterSingleInstance<ThreadsStateProvider, ITroubleshootingServiceStateProvider>();

            // CId
            builder.RegisterSingleInstance<ForgotCIdPasswordService, IForgotCIdPasswordService>();

            builder.RegisterSingleInstance<MementoesIdentityMap, IMementoesIdentityMap>();

            // Ping
            builder.RegisterSingleInstance<KnownServersListProvider, IKnownServersListProvider>();
            // Each of the four ping services gets its own interface, so unlike the grouped
            // services above, every interface here has one implementation in this module.
            builder.RegisterSingleInstance<KnownServersPingMonitor, IKnownServersPingMonitor>();
            builder.RegisterSingleInstance<ConnectionErrorsPingService, IConnectionErrorsPingService>();
            builder.RegisterSingleInstance<CustomPingService, ICustomPingService>();

            //Threading
            builder.RegisterSingleInstanceAsSelf<MobileThreadDispatcherBackgroundActivityMonitor>();

            // Registrations inside this callback go through the builder handed to
            // ForOwnContainerOnly rather than the outer builder, which limits them to this
            // builder's own container, unlike the direct registrations above.
            builder.ForOwnContainerOnly(containerBuilder =>
            {
                // Adds a registration source rather than a fixed type-to-interface mapping; it is
                // built with IPersistenceService as its type argument and is the only source added
                // in this file.
                containerBuilder.RegisterSource(new MementoRegistrationSource<IPersistenceService>());
            });
		}
	}
}
