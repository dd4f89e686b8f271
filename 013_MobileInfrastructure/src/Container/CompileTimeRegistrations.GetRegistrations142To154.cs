/*
 * Answers, for a requested service type, which implementation the container should build and how,
 * through static lookup methods that each cover a fixed group of type names. Every
 * GetRegistrations method compares serviceType.FullName with namespace-qualified string literals.
 * On the first equal literal, it passes the implementation type, an InstanceKind, an Owned value
 * and the service types to CreateRegistrations and returns that array. When no literal in a method
 * matches, the method returns EmptyArray. The methods read only their argument, EmptyArray and
 * CreateRegistrations, so they may be called in any order and any number of times.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using System;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Matching uses C# string equality, which is ordinal and case-sensitive, on FullName,
        /// which carries the namespace but not the assembly, so a same-named type from another
        /// assembly would match as well. A null serviceType throws NullReferenceException at the
        /// first check. A type whose FullName is null, such as a generic type parameter, equals no
        /// literal and falls through to EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations142(Type serviceType)
        {
            // The literal names the service type, not the implementation. A request for
            // typeof(IActiveScreenTitleProvider) has FullName
            // Mobile.ViewModels.Services.IActiveScreenTitleProvider and lands here, while a
            // request for the concrete ActiveScreenTitleProvider does not. The compiler checks
            // each typeof argument but not the string, so renaming the interface or moving its
            // namespace without editing this literal leaves the branch unreachable. Keep the
            // literal equal to the full name of the service type passed last.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IActiveScreenTitleProvider")
            {
                // The arguments are the implementation, the instance kind, the ownership, then
                // every service type the registration answers for. Every Single and
                // PerLifetimeScope entry in this file pairs with Owned.ByContainer, and every
                // PerDependency entry pairs with Owned.Externally. The global:: prefix makes
                // Mobile and Common resolve from the root namespace, so a nested namespace of the
                // same name inside Mobile.Infrastructure.Container cannot shadow them.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.ActiveScreenTitleProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Services.IActiveScreenTitleProvider));
            }

            // Only the interface name is a key here, and the concrete
            // NewStopLimitPendingOrderTabViewModelValidator is not passed as a service type
            // either, so asking for the class by its own type matches no branch in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.INewStopLimitPendingOrderTabViewModelValidator")
            {
                // PerDependency pairs with Owned.Externally here, unlike the Single entry
                // above. When changing the kind, change the ownership with it to keep the
                // pairing used throughout this file.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.NewStopLimitPendingOrderTabViewModelValidator), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.INewStopLimitPendingOrderTabViewModelValidator));
            }

            // Reached when neither literal matched; for example typeof(string) has FullName
            // System.String, fails both comparisons and gets EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Each branch returns at once, so at most one CreateRegistrations call runs per
        /// invocation. The three literals are distinct, so the order of the checks does not change
        /// any result. Adding a branch for a name already tested above it would make the later
        /// branch unreachable.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations143(Type serviceType)
        {
            // The key sits in Common.Domain.Deals while DepthSnapshotService sits in
            // Common.Infrastructure.Server.Repositories.Deals. The literal follows the interface,
            // so moving the implementation to another namespace needs only the first typeof
            // changed, not the string.
            if (serviceType.FullName == "Common.Domain.Deals.IDepthSnapshotService")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Deals.DepthSnapshotService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Domain.Deals.IDepthSnapshotService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Tutorial.IResetTutorialCommand")
            {
                // IResetTutorialCommand and ResetTutorialCommand share the
                // Mobile.ViewModels.TestTools.Tutorial namespace, so the literal and both typeof
                // arguments all change together if that namespace moves.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.TestTools.Tutorial.ResetTutorialCommand), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.TestTools.Tutorial.IResetTutorialCommand));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeWithInfoViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Trade.SymbolTradeWithInfoViewModelFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Symbols.Trade.ISymbolTradeWithInfoViewModelFactory));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Holds seven entries, the largest group among these methods, and mixes three key shapes:
        /// interfaces mapped to a class, a concrete class keyed by its own name, and entries whose
        /// registration lists more than one service type. A request for ISymbolHistoryTabViewModel,
        /// tested last, and any unmatched type each cost seven string comparisons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations144(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Watchlist.IHubCloudWatchlistsEqualer")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Watchlist.HubCloudWatchlistsEqualer), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Infrastructure.Server.Connection.CId.Watchlist.IHubCloudWatchlistsEqualer));
            }

            // The key is the concrete RenkoBarsSourceOrigin, and the same class is the only
            // service type, so the implementation answers for itself. The literal must then match
            // the implementation's full name too, and renaming the class means updating the string
            // and both typeof arguments.
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.RenkoBars.RenkoBarsSourceOrigin")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.ChartSource.RenkoBars.RenkoBarsSourceOrigin), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Common.Infrastructure.Server.ChartSource.RenkoBars.RenkoBarsSourceOrigin));
            }

            if (serviceType.FullName == "Mobile.Domain.Repositories.IImageRepository")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Repositories.ImageRepository), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.Domain.Repositories.IImageRepository));
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Copy.Followers.Filter.IFollowersFilter")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.Filter.FollowersFilter), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.Infrastructure.Copy.Followers.Filter.IFollowersFilter));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IMainPanelTitleCollectionViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Title.MainPanelTitleCollectionViewModelFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Chart.Panels.Title.IMainPanelTitleCollectionViewModelFactory));
            }

            // The key is the concrete NewsTimelineViewModel, yet the registration answers for both
            // INewsTimelineViewModel and the class. Within this method only the class name is
            // tested. A request for typeof(INewsTimelineViewModel) has FullName
            // Mobile.ViewModels.Apps.TradeApp.News.Timeline.INewsTimelineViewModel, which matches
            // no literal here, so it falls through to EmptyArray even though the returned
            // registration lists that interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Timeline.NewsTimelineViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.News.Timeline.NewsTimelineViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.Apps.TradeApp.News.Timeline.INewsTimelineViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.News.Timeline.NewsTimelineViewModel));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemsCollectionViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthItemsCollectionViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemsCollectionViewModel));
            }

            // The reverse of the news timeline entry: the key is the interface
            // ISymbolHistoryTabViewModel, and the concrete SymbolHistoryTabViewModel is passed as
            // a second service type, while no branch in this method tests the class name. The
            // interface comes before the class, the order used by every entry here that lists both
            // an interface and its class.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.ISymbolHistoryTabViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.History.SymbolHistoryTabViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.Apps.TradeApp.History.ISymbolHistoryTabViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.History.SymbolHistoryTabViewModel));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Four entries, of which only the selected-account value source is PerDependency. Two keys
        /// are Common.Domain or Mobile.Domain interfaces with implementations under the parallel
        /// Infrastructure namespace, so for them the literal and the first typeof name different
        /// namespaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations145(Type serviceType)
        {
            // One Single registration is returned for this interface key with both the interface
            // and TraderRankTranslator itself as service types, so one call describes the class
            // under two names. A request for the class alone matches no branch in this method.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translation.ITraderRankTranslator")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Translation.TraderRankTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Infrastructure.Server.Translation.ITraderRankTranslator), typeof(global::Common.Infrastructure.Server.Translation.TraderRankTranslator));
            }

            if (serviceType.FullName == "Common.Domain.CId.Account.ICIdTraderAccountToTraderCredentialsTranslator")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.CIdTraderAccountToTraderCredentialsTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Domain.CId.Account.ICIdTraderAccountToTraderCredentialsTranslator));
            }

            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.ISelectedAccountCopyingEnabledValueSource")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.SelectedAccountCopyingEnabledValueSource), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.ISelectedAccountCopyingEnabledValueSource));
            }

            if (serviceType.FullName == "Mobile.ViewModels.CId.ICIdAccountRegistrationObserver")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.CId.CIdAccountRegistrationObserver), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.CId.ICIdAccountRegistrationObserver));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Four entries; the referral account state is the only one keyed by a concrete class, the
        /// other three by interfaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations146(Type serviceType)
        {
            // ConnectionDiagnosticFakeEvents is the only implementation in these methods that sits
            // under Common.Domain, in the same namespace as its interface.
            if (serviceType.FullName == "Common.Domain.Connection.Diagnostic.IConnectionDiagnosticFakeEvents")
            {
                return CreateRegistrations(typeof(global::Common.Domain.Connection.Diagnostic.ConnectionDiagnosticFakeEvents), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Domain.Connection.Diagnostic.IConnectionDiagnosticFakeEvents));
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Positions.Calculations.IPositionRecalculationAggregationTimeProvider")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Positions.Calculations.PositionRecalculationAggregationTimeProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Infrastructure.Server.Repositories.Positions.Calculations.IPositionRecalculationAggregationTimeProvider));
            }

            // Keyed by the concrete AttachReferralAccountState and registered only as itself, so
            // the literal must track the class's own full name. A request by any base type or
            // interface of the state does not reach this branch.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.AttachReferralAccountState")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.AttachReferralAccountState), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.AttachReferralAccountState));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IMultiAppNavigationService")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Navigation.MultiAppNavigationService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Navigation.IMultiAppNavigationService));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Four entries, all Single. Two of them pair an interface with an implementation whose
        /// class name differs in more than the leading I.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations147(Type serviceType)
        {
            // The key is in Common.Connection.Connection.Factories and the implementation
            // SslEncryptedConnectionFactory in Common.Infrastructure.Connection.Factories. Neither
            // the namespace nor the class name of the literal can be derived from the
            // implementation, so searching by the implementation name will not find this key.
            if (serviceType.FullName == "Common.Connection.Connection.Factories.ISslConnectionFactory")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.Factories.SslEncryptedConnectionFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Connection.Connection.Factories.ISslConnectionFactory));
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Orders.IOrderSpecificationService")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Orders.OrderSpecificationService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Infrastructure.Server.Repositories.Orders.IOrderSpecificationService));
            }

            // Here too the key and the implementation differ in both namespace and class name:
            // Mobile.CrossDomain.NewChartApi.ISmallChartProviderFactory is served by
            // Mobile.AlgoModel.NewChartApi.MobileSmallChartProviderFactory.
            if (serviceType.FullName == "Mobile.CrossDomain.NewChartApi.ISmallChartProviderFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.AlgoModel.NewChartApi.MobileSmallChartProviderFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.CrossDomain.NewChartApi.ISmallChartProviderFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.ICrosshairPanelViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Crosshair.CrosshairPanelViewModelFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Chart.Crosshair.ICrosshairPanelViewModelFactory));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Four entries mixing Single and PerDependency; the connection speed entry is the only one
        /// in these methods whose registration lists two interfaces and no concrete class.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations148(Type serviceType)
        {
            // Worked case: typeof(IConnectionSpeedPingThresholdManager) has FullName
            // Common.Domain.Connection.IConnectionSpeedPingThresholdManager, equals this literal,
            // and returns the MarketDataConnectionSpeedMonitor registration listing both
            // interfaces. typeof(IMarketDataConnectionSpeedMonitor) has FullName
            // Common.Domain.Connection.IMarketDataConnectionSpeedMonitor, which no branch in this
            // method tests, so it gets EmptyArray here although the same registration names it.
            if (serviceType.FullName == "Common.Domain.Connection.IConnectionSpeedPingThresholdManager")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.Ping.MarketDataConnectionSpeedMonitor), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Domain.Connection.IMarketDataConnectionSpeedMonitor), typeof(global::Common.Domain.Connection.IConnectionSpeedPingThresholdManager));
            }

            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPlacingOrderTutorialState")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.PlacingOrderTutorialState), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPlacingOrderTutorialState));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Services.QuickTrade.IQuickTradeSettingsService")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.QuickTrade.QuickTradeSettingsService), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.Services.QuickTrade.IQuickTradeSettingsService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IIndicatorTitleViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Title.IndicatorTitleViewModelFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Chart.Panels.Title.IIndicatorTitleViewModelFactory));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Six entries: five Single, and one PerDependency, the follower trade statistic card view
        /// model, which is tested last. An unmatched type costs six comparisons before EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations149(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.ICreateDefaultLinkedAccountParamsProvider")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.CreateDefaultLinkedAccountParamsProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.ICreateDefaultLinkedAccountParamsProvider));
            }

            // The key is a factory interface under
            // Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds, and the implementation is
            // the same-named class under Mobile.Infrastructure. The literal carries the Domain
            // path.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds.IAvailableToRemoveValueSourceFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.FundsManagement.RemoveFunds.AvailableToRemoveValueSourceFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds.IAvailableToRemoveValueSourceFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Main.ActionButton.ICreateOrderClickedFromActionButtonEventSource")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Main.ActionButton.CreateOrderClickedFromActionButtonEventSource), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Main.ActionButton.ICreateOrderClickedFromActionButtonEventSource));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Login.Live.ICreateLiveAccountDefaultLeverageProvider")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Login.Live.CreateLiveAccountDefaultLeverageProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Login.Live.ICreateLiveAccountDefaultLeverageProvider));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.IStringLimitValidator")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.StringLimitValidator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.IStringLimitValidator));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard.IFollowerTradeStatisticCardViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard.FollowerTradeStatisticCardViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard.IFollowerTradeStatisticCardViewModel));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Only two entries, so any type outside them returns EmptyArray after two comparisons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations150(Type serviceType)
        {
            // DealOffsetRepository sits one namespace deeper, under
            // Common.Infrastructure.Server.Repositories.Deals.Offsets, while its key is
            // Common.Domain.Repositories.Deals.IDealOffsetRepository.
            if (serviceType.FullName == "Common.Domain.Repositories.Deals.IDealOffsetRepository")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Deals.Offsets.DealOffsetRepository), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Domain.Repositories.Deals.IDealOffsetRepository));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Controls.Base.MarketRange.ISymbolMarketRangeViewModelValidator")
            {
                // This is one of two PerLifetimeScope entries in the file, the
                // other being IStopLossContext. Like Single, it pairs with
                // Owned.ByContainer.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.Base.MarketRange.SymbolMarketRangeViewModelValidator), global::Core.Container.Attributes.InstanceKind.PerLifetimeScope, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Controls.Base.MarketRange.ISymbolMarketRangeViewModelValidator));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Six entries; FilterEventsViewModel is keyed by its own concrete name, the rest by
        /// interfaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations151(Type serviceType)
        {
            // The key namespace Common.Infrastructure.Server.Symbol differs from the
            // implementation's Common.Infrastructure.Server.Translators, while the asset class
            // translator in GetRegistrations153 keeps interface and class together in Translators.
            // Do not assume one layout when searching for a key.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.IAssetTranslator")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Translators.AssetTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Infrastructure.Server.Symbol.IAssetTranslator));
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.IKycProfileValidityInformationTranslator")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.KycProfileValidityInformationTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.IKycProfileValidityInformationTranslator));
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Localization.IMobileLocalizationService")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Localization.MobileLocalizationService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.Infrastructure.Localization.IMobileLocalizationService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerCenterTabsProvider")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerCenterTabsProvider), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerCenterTabsProvider));
            }

            // Concrete key registered as itself with PerDependency, so the literal has to track
            // the class's own full name, as for the other self-registered entries.
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.FilterEventsViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Blotter.Filter.FilterEventsViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.Blotter.Filter.FilterEventsViewModel));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.Notifications.IEquityStopLossNotificationsFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.Notifications.EquityStopLossNotificationsFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.Notifications.IEquityStopLossNotificationsFactory));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Five entries; three are PerDependency, including the Ichimoku clouds factory and the big
        /// symbols controller, and two are Single.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations152(Type serviceType)
        {
            // The strategy and its interface share
            // Common.ViewModels.Orders.Create.Pending.Strategies, so the key literal and both
            // typeof arguments name the same namespace.
            if (serviceType.FullName == "Common.ViewModels.Orders.Create.Pending.Strategies.INewStopOrderStrategy")
            {
                return CreateRegistrations(typeof(global::Common.ViewModels.Orders.Create.Pending.Strategies.NewStopOrderStrategy), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.ViewModels.Orders.Create.Pending.Strategies.INewStopOrderStrategy));
            }

            if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.IBigSymbolsController")
            {
                // PerDependency with Owned.Externally; the key and the implementation share the
                // SymbolsApi namespace.
                return CreateRegistrations(typeof(global::Mobile.AlgoModel.SymbolsApi.BigSymbolsController), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.AlgoModel.SymbolsApi.IBigSymbolsController));
            }

            // The settings view model is reachable through its interface name only; the concrete
            // class is not a service type of this registration.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.Alerts.ICurrentTradeAccountNotificationsSettingsViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Settings.Alerts.CurrentTradeAccountNotificationsSettingsViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.Settings.Alerts.ICurrentTradeAccountNotificationsSettingsViewModel));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Services.IMainMenuVisibilityService")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.MainMenuVisibilityService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Services.IMainMenuVisibilityService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.IIchimokuCloudsViewModelFactory")
            {
                // This factory is registered as PerDependency with Owned.Externally, unlike
                // the Single factories elsewhere in this file.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.IchimokuCloudsViewModelFactory), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.IIchimokuCloudsViewModelFactory));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Five entries: three Single translators or configuration types, one PerLifetimeScope
        /// context and one concrete view model keyed by its own name.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations153(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Factories.ISymbolInfoProvidersFactoryConfiguration")
            {
                return CreateRegistrations(typeof(global::Common.ViewModels.SymbolInfo.Providers.Factories.SymbolInfoProvidersFactoryConfiguration), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.ViewModels.SymbolInfo.Providers.Factories.ISymbolInfoProvidersFactoryConfiguration));
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IFinancialInstrumentExperienceTranslator")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.ProfileManagement.Translation.FinancialInstrumentExperienceTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Infrastructure.Server.ProfileManagement.Translation.IFinancialInstrumentExperienceTranslator));
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IAssetClassTranslator")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Translators.AssetClassTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Infrastructure.Server.Translators.IAssetClassTranslator));
            }

            if (serviceType.FullName == "Mobile.Domain.Context.IStopLossContext")
            {
                // InstanceKind.PerLifetimeScope with Owned.ByContainer, the same pairing as
                // the market range validator entry.
                return CreateRegistrations(typeof(global::Mobile.Domain.Context.StopLossContext), global::Core.Container.Attributes.InstanceKind.PerLifetimeScope, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.Domain.Context.IStopLossContext));
            }

            // Concrete view model keyed by its own full name; unlike ChatAppViewModel in
            // GetRegistrations154, it is not also registered under an interface.
            if (serviceType.FullName == "Mobile.ViewModels.CId.CIdLoginViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.CId.CIdLoginViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.CId.CIdLoginViewModel));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Three entries; the chat app view model, tested last, is the one registration here that
        /// answers for more than one service type.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations154(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthEventTranslator")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.MarketDepth.Storage.DepthEventTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthEventTranslator));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines.IBeamAngleService")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines.BeamAngleService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, typeof(global::Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines.IBeamAngleService));
            }

            // The key is IChatAppViewModel, and the registration lists both the interface and
            // ChatAppViewModel. A request for typeof(ChatAppViewModel) has FullName
            // Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel, which no branch here tests, so it
            // gets EmptyArray from this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.IChatAppViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, typeof(global::Mobile.ViewModels.Apps.ChatApp.IChatAppViewModel), typeof(global::Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel));
            }

            // Fall-through when the service type matched none of the three literals above.
            return EmptyArray;
        }
    }
}
