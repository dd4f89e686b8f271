/*
 * Answers, for one band of service types, which component registrations serve a requested Type,
 * with each GetRegistrationsN method holding a short chain of string checks. The requested type's
 * FullName is compared ordinally, and case-sensitively, with each literal in turn. The first match
 * returns the array that CreateRegistrations builds from an implementation type, an InstanceKind,
 * an ownership flag and the list of types that implementation is exposed as. When nothing matches,
 * the method returns the shared EmptyArray, meaning no registration for that name here. The
 * methods hold no state and read no field but EmptyArray, so they can be called in any order and
 * any number of times.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Connection.Protobuf.CId.Messages;
using Common.Domain.CId.Watchlist;
using Common.Domain.Time;
using Common.Infrastructure.Connection.Connections.BestProxy.Json;
using Common.Infrastructure.Connection.PipelineFactories;
using Common.Infrastructure.Persistence;
using Common.Infrastructure.Server.BalanceVersion;
using Common.Infrastructure.Server.ChartSource.CustomTimeBars;
using Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Common.Infrastructure.Server.Symbol;
using Common.Infrastructure.Server.Symbol.Quotes;
using Common.Infrastructure.Server.Translators;
using Common.Infrastructure.Services;
using Common.ViewModels.Positions;
using Common.ViewModels.Services;
using Mobile.AlgoModel.Controllers.Indicators;
using Mobile.Domain.Copy;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Analytic.Monitors.CampaignData;
using Mobile.Infrastructure.CId;
using Mobile.Infrastructure.Connection.Diagnostic;
using Mobile.Infrastructure.Copy;
using Mobile.Infrastructure.FileManagement;
using Mobile.Infrastructure.Persistence.Migration;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.Infrastructure.Pushes.Messages.Notifications;
using Mobile.Infrastructure.Translators;
using Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Navigation.Items.Commands.TestTools;
using Mobile.ViewModels.Navigation.Items.DepositWithdraw;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using Mobile.ViewModels.Tutorial;

// ReSharper disable IdentifierTypo
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
// ReSharper disable StringLiteralTypo
namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Looks up a service type by its full name, not by Type identity, and returns the
        /// registrations for it. Renaming or moving an interface without changing its string here
        /// makes the lookup miss and fall through to EmptyArray. Each GetRegistrationsN method
        /// checks only its own fixed set of names. In every method shown, Single is paired with
        /// Owned.ByContainer and PerDependency with Owned.Externally; keep that pairing when
        /// adding entries.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations327(Type serviceType)
        {
            // The key is only IHubCloudCrudTranslator, so a request for either ITranslator<,> type
            // never matches here. A closed generic's FullName carries a backtick arity and
            // bracketed assembly-qualified arguments, so it cannot equal any plain literal in this
            // method. Those two interfaces appear only as extra exposed types on the registration
            // returned for the key.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudCrudTranslator")
                return CreateRegistrations(typeof(HubCloudCrudTranslator), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IHubCloudCrudTranslator), typeof(ITranslator<ProtoHubCloudCreateRes,HubCloudObjectVersion>), typeof(ITranslator<ProtoHubCloudUpdateRes,HubCloudObjectVersion>)});
            // Keyed by IPushListener, while the array lists IPushNotificationService first, so the
            // key need not be the first exposed type. Passing typeof(IPushNotificationService) to
            // this method reaches EmptyArray, because that name ends differently from every
            // literal checked here.
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.IPushListener")
                return CreateRegistrations(typeof(PushNotificationService), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IPushNotificationService), typeof(IPushListener)});
            // One CopyActiveStatusService is exposed as both reader and changer, but only the
            // reader's full name is tested. A request keyed by ICopyActiveStatusChanger does not
            // match in this method.
            if (serviceType.FullName == "Mobile.Domain.Copy.ICopyActiveStatusReader")
                return CreateRegistrations(typeof(CopyActiveStatusService), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(ICopyActiveStatusReader), typeof(ICopyActiveStatusChanger)});
            // Single and container-owned. The concrete factory is passed to CreateRegistrations,
            // while the interface is the only exposed type and the only name tested.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Diagnostic.IConnectionDiagnosticStopwatchFactory")
                return CreateRegistrations(typeof(ConnectionDiagnosticStopwatchFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IConnectionDiagnosticStopwatchFactory)});
            // A PerDependency instance owned by its requester, so each consumer gets its own
            // loading status rather than sharing one app-wide.
            if (serviceType.FullName == "Mobile.ViewModels.ILoadingStatusViewModel")
                return CreateRegistrations(typeof(LoadingStatusViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(ILoadingStatusViewModel)});
            // Worked trace: for typeof(ISizeProvider) the five earlier comparisons fail and this
            // sixth one matches. SizeProvider is returned with PerDependency and Owned.Externally,
            // and the MessageHandlerProvider check below is never reached.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.ISizeProvider")
                return CreateRegistrations(typeof(SizeProvider), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(ISizeProvider)});
            // This is the last check in the method. Every literal here is distinct, so moving a
            // check earlier or later changes only how many comparisons run, not which registration
            // a name gets.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.IMessageHandlerProvider")
                return CreateRegistrations(typeof(MessageHandlerProvider), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IMessageHandlerProvider)});
            // Reached when no literal matched. That includes a null FullName, as for a generic
            // type parameter, because string equality with null is simply false. A null
            // serviceType itself would throw NullReferenceException at the first comparison.
            return EmptyArray;
        }

        /// <summary>
        /// Three checks: a PerDependency factory, a Single service and a PerDependency preview view
        /// model. Like every method here, it compares, returns on the first hit and otherwise falls
        /// through.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations328(Type serviceType)
        {
            // This factory is registered PerDependency and Owned.Externally like the view models,
            // rather than Single like most other factories in this file.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.Alerts.IAlertViewModelsFactory")
                return CreateRegistrations(typeof(AlertViewModelsFactory), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IAlertViewModelsFactory)});
            // Single and container-owned, with one entry in the array, so IActivateAccountService
            // is the only type this registration is exposed as.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.IActivateAccountService")
                return CreateRegistrations(typeof(ActivateAccountService), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IActivateAccountService)});
            // Preview view models are PerDependency and externally owned, unlike the Single
            // factories beside them.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatMessageAttachmentImagePreviewViewModel")
                return CreateRegistrations(typeof(ChatMessageAttachmentImagePreviewViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IChatMessageAttachmentImagePreviewViewModel)});
            // No match among the three names.
            return EmptyArray;
        }

        /// <summary>
        /// Four checks mixing both lifetimes. The literals are all different, so their order has no
        /// effect on results.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations329(Type serviceType)
        {
            // The account-creation promise is PerDependency and externally owned, so each
            // requester waits on its own promise instead of a result shared app-wide.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.ICreateDefaultLinkedLiveAccountPromise")
                return CreateRegistrations(typeof(CreateDefaultLinkedLiveAccountPromise), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(ICreateDefaultLinkedLiveAccountPromise)});
            // The daemon is Single, so one instance serves every scope.
            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.IMoveToViewForTutorialDaemon")
                return CreateRegistrations(typeof(MoveToViewForTutorialDaemon), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IMoveToViewForTutorialDaemon)});
            // A trade view model built per dependency. The literal spells out the RegularTrade
            // sub-namespace, and that must equal the interface's real namespace exactly; a
            // matching simple name alone does not hit.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.RegularTrade.ISymbolRegularTradeViewModel")
                return CreateRegistrations(typeof(SymbolRegularTradeViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(ISymbolRegularTradeViewModel)});
            // Single: the menu (main container) creates it; the per-scope check forbids PerLifetimeScope there.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.TestTools.IToggleChartTestToolsCommand")
                return CreateRegistrations(typeof(ToggleChartTestToolsCommand), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IToggleChartTestToolsCommand)});
            // EmptyArray when none of the four names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Two of the four keys here are concrete classes rather than interfaces. For those, asking
        /// by the interface type does not hit, even though the interface is listed among the
        /// exposed types.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations330(Type serviceType)
        {
            // The key is the concrete ActiveStateClockService, not IActiveStateClockService.
            // Asking this method for the interface falls through to EmptyArray, because the
            // character before "ActiveStateClockService" is "I" in the interface's name but "." in
            // this literal.
            if (serviceType.FullName == "Common.Infrastructure.Services.ActiveStateClockService")
                return CreateRegistrations(typeof(ActiveStateClockService), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IActiveStateClockService), typeof(ActiveStateClockService)});
            // The interface is the key, and the concrete SettingsViewModel is listed too; as
            // the registration is PerDependency, each injection of either type gets its own
            // instance.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.ISettingsViewModel")
                return CreateRegistrations(typeof(SettingsViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(ISettingsViewModel), typeof(SettingsViewModel)});
            // Registered as Single with container ownership, in contrast to the PerDependency view
            // models checked just before and after it.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IUnitDefaultSizeService")
                return CreateRegistrations(typeof(UnitDefaultSizeService), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IUnitDefaultSizeService)});
            // Keyed by the concrete MainHistoryTabViewModel, with IMainHistoryTabViewModel also
            // exposed; this is the reverse of ISettingsViewModel above, whose key is the
            // interface. A request by IMainHistoryTabViewModel misses in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.MainHistoryTabViewModel")
                return CreateRegistrations(typeof(MainHistoryTabViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IMainHistoryTabViewModel), typeof(MainHistoryTabViewModel)});
            // Fall-through when none of the four names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Three checks: one Single factory, then two PerDependency view models.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations331(Type serviceType)
        {
            // A Single attachment-handler factory. The related attachment-command factory is keyed
            // in GetRegistrations332, so the two sit in different methods despite sharing a
            // namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentHandlerFactory")
                return CreateRegistrations(typeof(KycAttachmentHandlerFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IKycAttachmentHandlerFactory)});
            // PerDependency and externally owned. The literal's FullScreenChart namespace must
            // stay equal to the namespace the interface is imported from.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialViewModel")
                return CreateRegistrations(typeof(ChartTutorialViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IChartTutorialViewModel)});
            // Keyed and exposed only as the concrete StrategyProvidersFilterViewModel, with no
            // interface in the array. In this method, only a request for the class itself matches.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter.StrategyProvidersFilterViewModel")
                return CreateRegistrations(typeof(StrategyProvidersFilterViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(StrategyProvidersFilterViewModel)});
            // EmptyArray when none of the three names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Five checks: four PerDependency entries and one Single factory in the middle.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations332(Type serviceType)
        {
            // The implementation, MobileBigIndicatorController, has a different name from the
            // interface it serves. The string key stays the interface's name, so swapping the
            // implementation only touches the typeof argument, not the literal.
            if (serviceType.FullName == "Mobile.AlgoModel.Controllers.Indicators.IBigIndicatorController")
                return CreateRegistrations(typeof(MobileBigIndicatorController), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IBigIndicatorController)});
            // A menu item view model, one per dependency. Owned.Externally keeps ownership with
            // the requester rather than the container.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.DepositWithdraw.IWithdrawalMenuItemViewModel")
                return CreateRegistrations(typeof(WithdrawalMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IWithdrawalMenuItemViewModel)});
            // Attachment command and handler factories are Single, while the view models they
            // serve are PerDependency.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentCommandFactory")
                return CreateRegistrations(typeof(KycAttachmentCommandFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IKycAttachmentCommandFactory)});
            // PerDependency and externally owned, exposed only through IChartPositionViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.IChartPositionViewModel")
                return CreateRegistrations(typeof(ChartPositionViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IChartPositionViewModel)});
            // A PerDependency collection, so each requester gets a separate set of period
            // tabs.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTabCollection")
                return CreateRegistrations(typeof(PeriodSelectorTabCollection), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IPeriodSelectorTabCollection)});
            // EmptyArray when none of the five names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Six checks: three Single services, then three PerDependency entries.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations333(Type serviceType)
        {
            // The using directives let typeof resolve the short type name, but they do nothing for
            // the string. The literal must carry the interface's full namespace exactly as
            // FullName reports it.
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.CustomTimeBars.IAggregateCustomTimeBarsCommandFactory")
                return CreateRegistrations(typeof(AggregateCustomTimeBarsCommandFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IAggregateCustomTimeBarsCommandFactory)});
            // This translator is registered Single with one exposed type. The translators at the
            // top of GetRegistrations327 and in GetRegistrations334 also expose ITranslator<,>
            // forms.
            if (serviceType.FullName == "Mobile.Infrastructure.Translators.IStrategyProviderTranslator")
                return CreateRegistrations(typeof(StrategyProviderTranslator), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IStrategyProviderTranslator)});
            // Single and container-owned, exposed only as ICacheDirectoryProvider.
            if (serviceType.FullName == "Mobile.Infrastructure.FileManagement.ICacheDirectoryProvider")
                return CreateRegistrations(typeof(CacheDirectoryProvider), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(ICacheDirectoryProvider)});
            // The first PerDependency entry in this method; the three checks before it are all
            // Single.
            if (serviceType.FullName == "Mobile.ViewModels.Tutorial.ITutorialViewModel")
                return CreateRegistrations(typeof(TutorialViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(ITutorialViewModel)});
            // Unlike most services here, this refresh service is PerDependency and externally
            // owned, so each requester refreshes through its own instance.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerRepositoryRefreshService")
                return CreateRegistrations(typeof(PartnerRepositoryRefreshService), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IPartnerRepositoryRefreshService)});
            // The last check of the method, PerDependency and externally owned.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairToolPanelViewModel")
                return CreateRegistrations(typeof(CrosshairToolPanelViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(ICrosshairToolPanelViewModel)});
            // EmptyArray when none of the six names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Seven checks, the most of any method here: four Single and three PerDependency.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations334(Type serviceType)
        {
            // A Single validator, exposed only by its own interface.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.BestProxy.Json.IJsonProxyCloudConfigurationValidator")
                return CreateRegistrations(typeof(JsonProxyCloudConfigurationValidator), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IJsonProxyCloudConfigurationValidator)});
            // Same pattern as IHubCloudCrudTranslator: the lookup uses the specific interface
            // name. The generic ITranslator<ProtoHubCloudSearchRes, IList<HubCloudWatchlistOrder>>
            // is listed only as an exposed type, since its generic FullName could never equal a
            // literal here.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistSearchOrderResponseToDomainTranslator")
                return CreateRegistrations(typeof(WatchlistSearchOrderResponseToDomainTranslator), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IWatchlistSearchOrderResponseToDomainTranslator), typeof(ITranslator<ProtoHubCloudSearchRes,IList<HubCloudWatchlistOrder>>)});
            // The key is the common IStorageCollection, but the mobile implementation is built,
            // one instance per requester (PerDependency). Changing this to Single would make
            // every requester share one collection.
            if (serviceType.FullName == "Common.Infrastructure.Persistence.IStorageCollection")
                return CreateRegistrations(typeof(MobileStorageCollection), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IStorageCollection)});
            // A Single factory, container-owned and exposed by its interface only.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale.IColorScaleCalculatorFactory")
                return CreateRegistrations(typeof(ColorScaleCalculatorFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IColorScaleCalculatorFactory)});
            // An indicator line collection, PerDependency and externally owned.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorLineCollectionViewModel")
                return CreateRegistrations(typeof(IndicatorLineCollectionViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IIndicatorLineCollectionViewModel)});
            // Both the interface and the concrete PositionViewModel are listed on one
            // PerDependency registration, so each request for either gets its own instance.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.IPositionViewModel")
                return CreateRegistrations(typeof(PositionViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IPositionViewModel), typeof(PositionViewModel)});
            // This formatter is registered Single. The chat attachment preview view model in
            // GetRegistrations328 is PerDependency.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentInfoFormatter")
                return CreateRegistrations(typeof(ChatAttachmentInfoFormatter), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IChatAttachmentInfoFormatter)});
            // EmptyArray when none of the seven names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Every registration in this method is Single and container-owned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations335(Type serviceType)
        {
            // SpotQuoteClient serves both the subscription and receive interfaces. Only
            // ISpotQuoteReceiveClient is tested, so a request by ISpotQuoteSubscriptionClient
            // misses here even though it comes first in the array.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.Quotes.ISpotQuoteReceiveClient")
                return CreateRegistrations(typeof(SpotQuoteClient), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(ISpotQuoteSubscriptionClient), typeof(ISpotQuoteReceiveClient)});
            // Single, so the already-sent state is held by one object for the whole
            // environment.
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.CampaignData.IFirebaseUTMDataAlreadySentService")
                return CreateRegistrations(typeof(FirebaseUTMDataAlreadySentService), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IFirebaseUTMDataAlreadySentService)});
            // A Single factory exposed only as ISymbolTradeViewModelFactory. The regular-trade
            // view model in GetRegistrations329 is a separate PerDependency registration.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeViewModelFactory")
                return CreateRegistrations(typeof(SymbolTradeViewModelFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(ISymbolTradeViewModelFactory)});
            // A Single value source, container-owned.
            if (serviceType.FullName == "Mobile.ViewModels.Login.Demo.ICreateDemoAccountLeveragesValueSource")
                return CreateRegistrations(typeof(CreateDemoAccountLeveragesValueSource), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(ICreateDemoAccountLeveragesValueSource)});
            // A Single factory, and the last check before the fall-through.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IPositionProtectionDetailsViewModelFactory")
                return CreateRegistrations(typeof(PositionProtectionDetailsViewModelFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IPositionProtectionDetailsViewModelFactory)});
            // EmptyArray when none of the five names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Six checks: three Single services, then three PerDependency entries.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations336(Type serviceType)
        {
            // The implementation is DefaultBalanceVersionProvider, whose name differs from the
            // interface. Only the string key ties a request for IBalanceVersionProvider to it.
            if (serviceType.FullName == "Common.Infrastructure.Server.BalanceVersion.IBalanceVersionProvider")
                return CreateRegistrations(typeof(DefaultBalanceVersionProvider), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IBalanceVersionProvider)});
            // A Single pipeline factory, container-owned.
            if (serviceType.FullName == "Common.Infrastructure.Connection.PipelineFactories.ITradingPipelineFactory")
                return CreateRegistrations(typeof(TradingPipelineFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(ITradingPipelineFactory)});
            // A Single promise factory. Compare the PerDependency account-creation promise in
            // GetRegistrations329, which each requester gets separately.
            if (serviceType.FullName == "Common.ViewModels.Services.IGetAssetPromiseFactory")
                return CreateRegistrations(typeof(GetAssetPromiseFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IGetAssetPromiseFactory)});
            // A referral collection view model, PerDependency and externally owned.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.IReferralCollectionViewModel")
                return CreateRegistrations(typeof(ReferralCollectionViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IReferralCollectionViewModel)});
            // This factory is PerDependency and externally owned, unlike the other factories
            // here, which are Single. Changing it to Single would share one factory across
            // all requesters.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory.ICreateMarketOrderParametersFromSymbolContextFactory")
                return CreateRegistrations(typeof(CreateMarketOrderParametersFromSymbolContextFactory), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(ICreateMarketOrderParametersFromSymbolContextFactory)});
            // A toolbar item view model, PerDependency and owned by its
            // requester.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ISortStrategyProvidersToolbarItemViewModel")
                return CreateRegistrations(typeof(SortStrategyProvidersToolbarItemViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(ISortStrategyProvidersToolbarItemViewModel)});
            // EmptyArray when none of the six names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Five checks, alternating Single and PerDependency.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations337(Type serviceType)
        {
            // A Single factory, keyed under Common.ViewModels.Positions.
            if (serviceType.FullName == "Common.ViewModels.Positions.IProfitViewModelFactory")
                return CreateRegistrations(typeof(ProfitViewModelFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IProfitViewModelFactory)});
            // The tutorial state is PerDependency and externally owned, so each requester has
            // its own state object.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.INeedOpenLiveAccountTutorialState")
                return CreateRegistrations(typeof(NeedOpenLiveAccountTutorialState), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(INeedOpenLiveAccountTutorialState)});
            // The key is the Common interface name, while the implementation is
            // MobileHubProtoClientAgentProvider. It is Single and container-owned.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf.IHubProtoClientAgentProvider")
                return CreateRegistrations(typeof(MobileHubProtoClientAgentProvider), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IHubProtoClientAgentProvider)});
            // Both the interface and the concrete AggregatedPositionViewModel are served by this
            // PerDependency registration, each request getting its own instance.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.IAggregatedPositionViewModel")
                return CreateRegistrations(typeof(AggregatedPositionViewModel), InstanceKind.PerDependency, Owned.Externally,
                    new Type[] {typeof(IAggregatedPositionViewModel), typeof(AggregatedPositionViewModel)});
            // A Single factory, and the final check of the last method here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositLiveViewModelFactory")
                return CreateRegistrations(typeof(DepositLiveViewModelFactory), InstanceKind.Single, Owned.ByContainer,
                    new Type[] {typeof(IDepositLiveViewModelFactory)});
            // EmptyArray when none of the five names matched.
            return EmptyArray;
        }
    }
}
