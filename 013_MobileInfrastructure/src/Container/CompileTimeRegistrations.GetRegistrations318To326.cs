/*
 * Maps a requested service type to the component registrations that serve it, by comparing the
 * type's FullName against fixed strings in nine lookup methods, GetRegistrations318 through
 * GetRegistrations326. Each method tests its keys in order and returns at the first match. It
 * returns the result of CreateRegistrations, passing the implementation type, an instance kind, an
 * ownership mode and one or more served types. A type that no key matches gets EmptyArray. The
 * methods keep no state of their own, so the order of calls does not matter. The keys are plain
 * strings, so renaming or moving an interface without editing its key makes its lookup fall
 * through to EmptyArray without any build error.
 */
using System.Collections.Concurrent;
using System;
using Core.Container.Registry;
namespace Mobile.Infrastructure.Container
{
    /// <summary>
    /// Compile time registrations.
    /// </summary>
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        #region Methods

        #region 318

        /// <summary>
        /// Tests eleven keys in turn. A null serviceType throws a NullReferenceException at the
        /// first FullName read, before any key is compared. A type whose FullName is null, such as
        /// a generic type parameter, fails every == test, because string equality with null is
        /// false, and ends at EmptyArray.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations318(System.Type serviceType)
        {
            // The string == operator is an ordinal, case-sensitive match on the whole name, so a
            // key that differs only in letter case, or by one extra character, is never hit.
            if (serviceType.FullName == "Common.Domain.Trade.Calculations.IMarginPerSymbolCalculationStrategyFactory")
            {
                // Every Single entry in this file is owned by the container and every
                // PerDependency entry externally. A new entry that breaks this pairing would be
                // the only one of its kind here.
                return CreateRegistrations(typeof(Common.Domain.Trade.Calculations.MarginPerSymbolCalculationStrategyFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }
            
            // For a closed generic type, FullName embeds each type argument's assembly-qualified
            // name, including Version=0.0.0.0. If the Client assembly
            // changes version or name, this string no longer matches. A request for the open
            // generic IAsyncMultiTranslator`2 has no bracketed arguments, so it never matches
            // here.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IAsyncMultiTranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Deals.IFrontendClosingLightDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // Chosen only when both type arguments match: ProtoDeal first and
                // IFrontendClosingLightDeal second. A request for
                // IAsyncMultiTranslator<ProtoLightClosingDeal, IFrontendClosingLightDeal> has the
                // same second argument but fails here, and it is caught by the LightDealTranslator
                // key further down.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.ClosingProtoDealToLightDealTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // Worked example: a request for IAsyncMultiTranslator<ProtoDeal, IDeal> fails the
            // previous key at its second bracketed argument, IDeal against
            // IFrontendClosingLightDeal, and matches here. The `2 in the name is the generic
            // arity, so a translator with three type arguments can never match a `2 key.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IAsyncMultiTranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Deals.IDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // DealTranslator is registered for two types: the requested closed
                // IAsyncMultiTranslator and IProtoDealToDealTranslator. Only the
                // IAsyncMultiTranslator key leads into this branch. The extra type is just passed
                // alongside it in the same CreateRegistrations call.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.DealTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType, typeof(Common.Infrastructure.Server.Translators.IProtoDealToDealTranslator));
            }

            // The first argument here is the price snapshot response message and not a deal, so
            // this key is separate from the three deal translators around it, even though they
            // share the same generic interface.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IAsyncMultiTranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoTraderGetPriceSnapshotRes, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Deals.IDepthSnapshot, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.DepthSnapshotAsyncMultiTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IAsyncMultiTranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoLightClosingDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Deals.IFrontendClosingLightDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.LightDealTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IAsyncMultiTranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoOrder, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Trading.Orders.IOrder, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // The served types come in the reverse order of the DealTranslator entry:
                // IProtoOrderToOrderTranslator first, serviceType second. The key that reaches
                // this branch is still the closed IAsyncMultiTranslator<ProtoOrder, IOrder>.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.ProtoOrderToOrderTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Infrastructure.Server.Translators.IProtoOrderToOrderTranslator), serviceType);
            }

            // The key's namespace, Common.Connection.Maintenance, differs from the
            // implementation's namespace. Only the key string has to equal the requested type's
            // FullName, while the typeof argument picks the implementation class.
            if (serviceType.FullName == "Common.Connection.Maintenance.IMaintenanceErrorCodeService")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.Maintenance.MaintenanceErrorCodeService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.ICreateDefaultLinkedDemoAccountPromise")
            {
                // PerDependency and externally owned, so each resolution gets a new
                // promise object.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.CreateDefaultLinkedDemoAccountPromise), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic.IStrategyProviderStatisticLoader")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic.StrategyProviderStatisticLoader), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // PerDependency with external ownership, like the other view models in this method, so
            // disposing each instance is left to whoever requested it.
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.IBlotterLoadingMoreViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.BlotterLoadingMoreViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IEditWatchlistViewModel")
            {
                // EditWatchlistViewModel lists its own concrete type as a second served type next
                // to IEditWatchlistViewModel. The only key tested for this entry is the interface
                // name, so a request for the concrete class does not lead into this branch.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel));
            }

            // Reached when none of the eleven keys matches. The method then returns EmptyArray
            // instead of creating any registration.
            return EmptyArray;
        }

        #endregion

        #region 319

        /// <summary>
        /// Five keys, tested in order. As in every method here, EmptyArray is the only fallback, so
        /// a type that is not listed gets no registration from this method.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations319(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Connection.Managers.StateMachine.IConnectionStateMachine")
            {
                // The state machine is PerDependency and owned by its requester, so each
                // resolution yields a new instance rather than one shared by all requesters.
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Managers.StateMachine.ConnectionStateMachine), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            // StakeConstraintsTranslator is a container-owned Single, while the
            // ConnectionStateMachine just above it is PerDependency. Lifetimes are mixed within a
            // method, so each new entry needs its own kind and ownership.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.IStakeConstraintsTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.StakeConstraintsTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // A value source registered PerDependency and externally owned, so each requester
            // holds its own instance and no state is shared between them.
            if (serviceType.FullName == "Mobile.ViewModels.Main.FluidOnBoardingRibbon.IFluidOnBoardingRibbonStateValueSource")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingRibbonStateValueSource), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci.IFormatFibonacciTitleService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci.FormatFibonacciTitleService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // Long keys are compared in full with no prefix shortcut, so every namespace segment
            // of this view model must match exactly.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.IStrategyProvidersAddToFavoritesToolbarItemViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.StrategyProvidersAddToFavoritesToolbarItemViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            // No key matched, so the caller gets EmptyArray.
            return EmptyArray;
        }

        #endregion

        #region 320

        /// <summary>
        /// Same lookup over another set of keys; every entry here is a container-owned
        /// Single.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations320(System.Type serviceType)
        {
            // This key sits under Core.Framework, not Common or Mobile. The lookup treats every
            // namespace alike and compares only the complete string.
            if (serviceType.FullName == "Core.Framework.Extension.Application.Instrumentation.Performance.IPerformanceMeasuresFormattingService")
            {
                return CreateRegistrations(typeof(Core.Framework.Extension.Application.Instrumentation.Performance.PerformanceMeasuresFormattingService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Common.ViewModels.ChangesTracking.IWhenAnyChangedEventSourceFactory")
            {
                return CreateRegistrations(typeof(Common.ViewModels.ChangesTracking.WhenAnyChangedEventSourceFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // The key repeats the interface name exactly as it is declared. Because the match is
            // exact, any rename of the interface needs the same edit in this string.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf.IHubPreferedLangaugeProvider")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf.HubPreferedLangaugeProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.IBigSymbolProvider")
            {
                return CreateRegistrations(typeof(Mobile.AlgoModel.SymbolsApi.BigSymbolProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.IMinimumLogLevelService")
            {
                // The key is in Mobile.ViewModels.Instrumentation and the implementation is in
                // Mobile.Infrastructure.Instrumentation. IMinimumLogLevelInitializationService is
                // passed as a second served type next to the requested IMinimumLogLevelService.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Instrumentation.MinimumLogLevelService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType, typeof(Mobile.ViewModels.Instrumentation.IMinimumLogLevelInitializationService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Targets.Trade.ITargetTradeViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Targets.Trade.TargetTradeViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // Falls through to EmptyArray after the six Single keys.
            return EmptyArray;
        }

        #endregion

        #region 321

        /// <summary>
        /// Three keys: two PerDependency entries around one Single that is served under two
        /// interfaces.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations321(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.EconomicCalendar.IEconomicEventGroupInfo")
            {
                return CreateRegistrations(typeof(Common.Domain.EconomicCalendar.EconomicEventGroupInfo), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            if (serviceType.FullName == "Mobile.Domain.Watchlist.IWatchlistSymbolsCacheRepository")
            {
                // The key is IWatchlistSymbolsCacheRepository, but WatchlistSymbolsCacheService is
                // registered with IWatchlistSymbolsCacheService listed first and the requested
                // repository interface second.
                return CreateRegistrations(typeof(Mobile.Domain.Watchlist.WatchlistSymbolsCacheService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.Domain.Watchlist.IWatchlistSymbolsCacheService), serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.IDummyLinkedAccountViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.Selector.DummyLinkedAccountViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            // Any other type leaves this method with EmptyArray.
            return EmptyArray;
        }

        #endregion

        #region 322

        /// <summary>
        /// Same lookup over four more keys, mixing Single and PerDependency
        /// entries.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations322(System.Type serviceType)
        {
            // The only Single in this method that is not a factory. The other Single,
            // StopCopyingNotificationsFactory, is further down.
            if (serviceType.FullName == "Common.ViewModels.Services.IUriParsingService")
            {
                return CreateRegistrations(typeof(Common.ViewModels.Services.UriParsingService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // Unlike BigSymbolProvider in GetRegistrations320, which is a container-owned Single,
            // this subscription controller is PerDependency, so each requester gets a separate
            // controller.
            if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.IBigSymbolSubscriptionController")
            {
                return CreateRegistrations(typeof(Mobile.AlgoModel.SymbolsApi.BigSymbolSubscriptionController), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IProfitLossAddedToBalanceTutorialState")
            {
                // The key is in Mobile.Domain and the implementation is in Mobile.Infrastructure.
                // Moving either type to another namespace changes only the side that moved, and
                // the key string must follow the interface.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ProfitLossAddedToBalanceTutorialState), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.Notifications.IStopCopyingNotificationsFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.Notifications.StopCopyingNotificationsFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // End of the four keys. An unmatched type gets EmptyArray.
            return EmptyArray;
        }

        #endregion

        #region 323

        /// <summary>
        /// Five keys, alternating between container-owned services and externally owned view
        /// models.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations323(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Token.IPushTokenReceiver")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Token.PushTokenReceiver), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // A menu item view model, registered PerDependency so that each menu gets its own
            // item.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.ProfileManagement.IActivateProfileMenuItemViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.ProfileManagement.ActivateProfileMenuItemViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IPipsFormatService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.PipsFormatService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // Container-owned Single, so all requesters are handed the same registration kind for
            // this provider.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.IAllRenderingModelInteractionStrategiesProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.AllRenderingModelInteractionStrategiesProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.IFollowerViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.FollowerViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            // No key matched, so the method returns EmptyArray.
            return EmptyArray;
        }

        #endregion

        #region 324

        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations324(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Formatting.ILotFormatter")
            {
                return CreateRegistrations(typeof(Common.ViewModels.Formatting.LotFormatter), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // This key is a class name, not an interface. ThreadsStateDaemon is both the requested
            // type and the implementation, registered as a container-owned Single.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Troubleshooting.ThreadsStateDaemon")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Troubleshooting.ThreadsStateDaemon), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IChatUploadAttachmentService")
            {
                // The key is in Mobile.Domain.Chat.Attachments, while the implementation comes
                // from Mobile.Infrastructure.CId.Chat. The match depends only on the key string.
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.ChatUploadAttachmentService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.IChartPendingOrderCollection")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.ChartPendingOrderCollection), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            // The dark theme configuration is PerDependency and externally owned, unlike the
            // container-owned Single formatter services around it.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IChartDarkThemeConfiguration")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Colors.ChartDarkThemeConfiguration), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            // Falls through to EmptyArray after the five keys.
            return EmptyArray;
        }

        #endregion

        #region 325

        /// <summary>
        /// Same lookup; includes a concrete-class key and a PerDependency entry with two served
        /// types.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations325(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.IMarketDepthItemsSource")
            {
                // This is a PerDependency registration that serves two types:
                // IMarketDepthCachedModel and the requested IMarketDepthItemsSource.
                return CreateRegistrations(typeof(Common.Domain.Symbols.MarketDepth.Cached.MarketDepthCachedModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Common.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedModel), serviceType);
            }
            
            // A container-owned Single. It is keyed by an interface in the same namespace as its
            // implementation.
            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.ITutorialStateParametersProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.TutorialStateParametersProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Services.INotEnoughMoneyDialogService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.NotEnoughMoneyDialogService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Settings.QuickTrade.IQuickTradeStopLossViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.QuickTrade.QuickTradeStopLossViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IAfterOrderPlaceNavigationService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.AfterOrderPlaceNavigationService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.IChartLoadingStatusViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.ChartLoadingStatusViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            if (serviceType.FullName == "Mobile.ViewModels.Accounts.ManageAccountsViewModel")
            {
                // Another concrete-class key. ManageAccountsViewModel is registered as itself,
                // PerDependency and externally owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.ManageAccountsViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, serviceType);
            }

            // No key matched among the seven, so the method returns EmptyArray.
            return EmptyArray;
        }

        #endregion

        #region 326

        /// <summary>
        /// Six keys. The first is a closed generic name with assembly-qualified arguments, and the
        /// rest are plain interface names.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations326(System.Type serviceType)
        {
            // IBackgroundProtoObjectConverter<ProtoDeal, ProtoLightClosingDeal> matches here. With
            // the two arguments swapped, the FullName has ProtoLightClosingDeal in the first
            // brackets, which no key in this method lists, so that request ends at EmptyArray.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Deals.Caching.IBackgroundProtoObjectConverter`2[[Core.Connection.Protobuf.Server.Common.ProtoDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Core.Connection.Protobuf.Server.Common.ProtoLightClosingDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Deals.Caching.BackgroundProtoDealToLightDealConverter), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.ITradingConnection")
            {
                // The trading connection is a container-owned Single instance, so its lifetime
                // follows the container rather than any scope.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.Server.TradingConnection), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistSearchResponseToDomainTranslator")
            {
                // The second served type is a typeof over the closed
                // ITranslator<ProtoHubCloudSearchRes, IList<HubCloudWatchlist>>, which the
                // compiler checks. The key above it is a plain string that nothing checks against
                // the real interface.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.WatchlistSearchResponseToDomainTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType, typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.CId.Messages.ProtoHubCloudSearchRes, System.Collections.Generic.IList<Common.Domain.CId.Watchlist.HubCloudWatchlist>>));
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.Copy.IGetTraderCredentialsService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.Copy.GetTraderCredentialsService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // A factory registered as a container-owned Single, so it is one shared object that
            // hands out the view models it creates.
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.Threading.IThreadSafeValueSourceViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.ValueSources.Threading.ThreadSafeValueSourceViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }

            // Last key in the method. New keys can go before the final return, in any position,
            // because each key is unique within its method.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.ISizeViewModelValidator")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.SizeControl.SizeViewModelValidator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, serviceType);
            }
            // Reached when none of the six keys matches, so the method returns EmptyArray.
            return EmptyArray;
        }

        #endregion

        #endregion
    }
}
