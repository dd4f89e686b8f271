/*
 * Resolves a requested service type to its component registrations by comparing the type's
 * FullName with fixed strings. The fifteen private static methods, numbered 480 to 494, each hold
 * a separate group of names and share no state beyond the CreateRegistrations helper and the
 * EmptyArray member of the partial class. On a match, a method passes CreateRegistrations four
 * things: the implementation type, an InstanceKind, an Owned value, and a Type array that holds
 * the tested type and sometimes further interfaces or the concrete class. When no name matches,
 * the method returns EmptyArray. No call order is needed, because each method only reads its
 * argument.
 */
using System;
using System.CodeDom.Compiler;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;








namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		
		/// <summary>
		/// Each branch returns at once, so the first matching name wins. The names tested here are
		/// distinct, so reordering branches changes nothing. A null serviceType throws
		/// NullReferenceException at the first FullName read. A type whose FullName is null matches
		/// no branch and gets EmptyArray. In every branch of this file, Single goes with
		/// Owned.ByContainer and PerDependency with Owned.Externally.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations480(Type serviceType)
		{
			// The == on strings is ordinal and case-sensitive, so a branch matches only when
			// FullName is spelled exactly as written, namespace included. A type with the same
			// simple name in another namespace falls through to the next test.
			if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Watchlist.IHubCloudWatchlistSearchFiltersProvider")
			{
				// Here the array lists only the tested interface, so the registration is tied to
				// that single service type. The other Single branches in this method follow the
				// same shape.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Watchlist.HubCloudWatchlistSearchFiltersProvider), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Infrastructure.Server.Connection.CId.Watchlist.IHubCloudWatchlistSearchFiltersProvider)});
			}
			if (serviceType.FullName == "Mobile.Domain.Copy.ICopyAvailableRequestsStatusReader")
			{
				// This branch lists one implementation under two interfaces, the reader and the
				// service. Only the reader's name is tested, so a lookup for
				// ICopyAvailableRequestsStatusService does not enter this branch within this
				// method.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.CopyAvailableRequestsStatusService), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.Domain.Copy.ICopyAvailableRequestsStatusReader), typeof(Mobile.Domain.Copy.ICopyAvailableRequestsStatusService)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.IChatMarkMessagesAsReadMonitor")
			{
				// This monitor is registered as PerDependency with Owned.Externally, unlike the
				// Single registrations on either side of it in this method.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Chat.MarkMessagesAsRead.ChatMarkMessagesAsReadMonitor), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Apps.ChatApp.IChatMarkMessagesAsReadMonitor)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Autochartist.Trade.IAutochartistTradeViewModelFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Items.Autochartist.Trade.AutochartistTradeViewModelFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Blotter.Items.Autochartist.Trade.IAutochartistTradeViewModelFactory)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Help.ISendCopyHelpEmailService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Help.SendCopyHelpEmailService), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.Help.ISendCopyHelpEmailService)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// This method has two branches with the same shape as the others: one name per branch,
		/// each Single and container-owned, and EmptyArray when neither name matches.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations481(Type serviceType)
		{
			if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataPromiseWrapperFactory")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.TrendBars.GetHistoricalDataPromiseWrapperFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataPromiseWrapperFactory)});
			}
			// The name is compared as written, including the doubled leading letters of
			// IIBParametersStorage. The matching implementation, IBParametersStorage, drops only
			// the first of them.
			if (serviceType.FullName == "Mobile.Infrastructure.Partner.IIBParametersStorage")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Partner.IBParametersStorage), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.Infrastructure.Partner.IIBParametersStorage)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// The first two tests compare against the FullName of a closed generic type. That string
		/// carries the generic arity after the backtick, then each type argument in double brackets
		/// with its assembly name, version, culture and public key token. A change to the assembly
		/// identity of a type argument changes FullName, and then these branches no longer match.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations482(Type serviceType)
		{
			// An open generic definition has no bracketed argument list in its FullName, so only
			// the type closed over HubCloudWatchlist can match this string.
			if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudBinaryToDomainTranslator`1[[Common.Domain.CId.Watchlist.HubCloudWatchlist, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// The array lists both the watchlist-specific translator interface and the closed
				// generic form. The closed generic is written with typeof, which has the same
				// FullName that the test above compares against.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.WatchlistHubCloudBinaryToDomainTranslator), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistHubCloudBinaryToDomainTranslator), typeof(Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudBinaryToDomainTranslator<Common.Domain.CId.Watchlist.HubCloudWatchlist>)});
			}
			// This test differs from the one before only in its type argument. Each closed generic
			// has its own FullName, so the two branches cannot both match one type, and their
			// order does not matter.
			if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudBinaryToDomainTranslator`1[[Common.Domain.CId.Watchlist.HubCloudWatchlistOrder, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.WatchlistOrderHubCloudBinaryToDomainTranslator), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistOrderHubCloudBinaryToDomainTranslator), typeof(Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudBinaryToDomainTranslator<Common.Domain.CId.Watchlist.HubCloudWatchlistOrder>)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerCenterLinkGenerationValueSource")
			{
				// This value source is PerDependency with Owned.Externally, while the drawing
				// factory below it in this method is Single.
				return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerCenterLinkGenerationValueSource), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerCenterLinkGenerationValueSource)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IDrawingParameterCollectionFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.DrawingParameterCollectionFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.IDrawingParameterCollectionFactory)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// This method follows the same matching rules, with a mix of Single and
		/// PerDependency registrations.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations483(Type serviceType)
		{
			// The interface sits in a Domain namespace and the implementation in an Infrastructure
			// namespace. Only the interface name is tested, so the implementation's name never
			// reaches this comparison.
			if (serviceType.FullName == "Common.Domain.Account.LegalEntities.ILegalEntitiesRepository")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Account.LegalEntities.LegalEntitiesRepository), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Domain.Account.LegalEntities.ILegalEntitiesRepository)});
			}
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IActivateLiveOrGoBackToDemoTutorialState")
			{
				// This tutorial state is PerDependency, unlike the repository and the daemon in
				// this method, which are both Single.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ActivateLiveOrGoBackToDemoTutorialState), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IActivateLiveOrGoBackToDemoTutorialState)});
			}
			if (serviceType.FullName == "Mobile.Domain.Connection.Reconnect.ISocketHealthyCheckDaemon")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Reconnect.SocketHealthyCheckDaemon), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.Domain.Connection.Reconnect.ISocketHealthyCheckDaemon)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// This method follows the same matching rules. Three of its four registrations are
		/// PerDependency.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations484(Type serviceType)
		{
			// The tested name and the implementation share one namespace. The registration is
			// PerDependency with Owned.Externally.
			if (serviceType.FullName == "Common.Connection.Handlers.Inbound.IFinalInboundHandler")
			{
				return CreateRegistrations(typeof(Common.Connection.Handlers.Inbound.FinalInboundHandler), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Common.Connection.Handlers.Inbound.IFinalInboundHandler)});
			}
			if (serviceType.FullName == "Common.Infrastructure.Repositories.Countries.IFundsManagementRestrictedCountriesAlpha2CodesProvider")
			{
				// This provider is the one Single, container-owned registration in this method.
				return CreateRegistrations(typeof(Common.Infrastructure.Repositories.Countries.FundsManagementRestrictedCountriesAlpha2CodesProvider), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Infrastructure.Repositories.Countries.IFundsManagementRestrictedCountriesAlpha2CodesProvider)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartSheetViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ChartSheetViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Chart.FullScreenChart.IChartSheetViewModel)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IPriceAlertViewModel")
			{
				// Listing PriceAlertViewModel next to its interface puts both types in the array.
				// Only the interface name is tested here, so a lookup by the concrete name does
				// not match within this method.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.PriceAlertViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IPriceAlertViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.PriceAlertViewModel)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// With six branches, this method holds one name fewer than GetRegistrations491. Every
		/// branch in it is Single with Owned.ByContainer.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations485(Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Protection.ProtectionProfit.IProtectionProfitService")
			{
				return CreateRegistrations(typeof(Common.Domain.Protection.ProtectionProfit.ProtectionProfitService), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Domain.Protection.ProtectionProfit.IProtectionProfitService)});
			}
			// The interface lives under Mobile.ViewModels, while the implementation is taken from
			// Mobile.Infrastructure.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes.IWatchlistSymbolSpotQuotesSubscriberFactory")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Watchlist.Quotes.WatchlistSymbolSpotQuotesSubscriberFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes.IWatchlistSymbolSpotQuotesSubscriberFactory)});
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.Analytic.ILiveAccountAnalyticStringProvider")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.Daemons.Analytic.LiveAccountAnalyticStringProvider), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.Infrastructure.Tutorial.Daemons.Analytic.ILiveAccountAnalyticStringProvider)});
			}
			// The bootstrapper is registered as Single, so it follows the same lifetime and
			// ownership as every other branch in this method.
			if (serviceType.FullName == "Mobile.Infrastructure.Copy.Bootstrapper.ICopyFeatureBootstrapper")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Bootstrapper.CopyFeatureBootstrapper), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.Infrastructure.Copy.Bootstrapper.ICopyFeatureBootstrapper)});
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IBlotterFilterTranslator")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.BlotterFilterTranslator), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.Infrastructure.Blotter.Translators.IBlotterFilterTranslator)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.ITradingAccountsFilterGroupFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Filter.TradingAccountsFilterGroupFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Blotter.Filter.ITradingAccountsFilterGroupFactory)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// This method holds two branches: a Single, container-owned adapter and a PerDependency,
		/// externally owned list item view model.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations486(Type serviceType)
		{
			// The tested string is the FullName of IEntitiesContainer closed over IAssetClass. It
			// includes the type argument's assembly identity, as the translator tests in
			// GetRegistrations482 do.
			if (serviceType.FullName == "Common.Infrastructure.IEntitiesContainer`1[[Common.Domain.Symbols.IAssetClass, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// The array holds two generic types: IEntitiesContainer of IAssetClass and
				// IEntitiesMap of IAssetClass and long. Only the first is tested here, so a lookup
				// for the IEntitiesMap type does not match in this method.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.AssetClassRepositoryEntityContainerAdapter), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Infrastructure.IEntitiesContainer<Common.Domain.Symbols.IAssetClass>), typeof(Common.Domain.Repositories.IEntitiesMap<Common.Domain.Symbols.IAssetClass, long>)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IStrategyProviderListItemViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.StrategyProviderListItemViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IStrategyProviderListItemViewModel)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Of its six branches, three are Single with ByContainer and three are PerDependency with
		/// Externally. The two groups alternate down the method.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations487(Type serviceType)
		{
			if (serviceType.FullName == "Common.ViewModels.Notifications.ISendBankDetailsByEmailNotification")
			{
				// The implementation's name is not the interface name without its leading I. The
				// match depends on the tested string alone, so no naming rule links the two here.
				return CreateRegistrations(typeof(Common.ViewModels.Notifications.SendBankDetailsByEmailPopupNotification), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Common.ViewModels.Notifications.ISendBankDetailsByEmailNotification)});
			}
			if (serviceType.FullName == "Common.Domain.Account.ITradingAccountInfoRepository")
			{
				// The array lists the concrete repository as well as its interface. Only the
				// interface name is tested in this branch.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.TradingAccountInfoRepository), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Domain.Account.ITradingAccountInfoRepository), typeof(Common.Infrastructure.Server.Repositories.TradingAccountInfoRepository)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.QuickTrade.IQuickTradeStopLossSettingsService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.QuickTrade.QuickTradeStopLossSettingsService), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Services.QuickTrade.IQuickTradeStopLossSettingsService)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ITraderRankViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.TraderRankViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ITraderRankViewModel)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Navigation.IOpenFundsManagementInExternalBrowserService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.OpenFundsManagementInExternalBrowserService), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Navigation.IOpenFundsManagementInExternalBrowserService)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.IChartPendingOrderProtectionViewModelFactory")
			{
				// This factory is PerDependency and externally owned, unlike most factories
				// in this file, which are Single.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.ChartPendingOrderProtectionViewModelFactory), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.IChartPendingOrderProtectionViewModelFactory)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// This method follows the same matching rules, with both registrations PerDependency.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations488(Type serviceType)
		{
			// This ping timeout monitor is PerDependency with Owned.Externally, like the deposit
			// tab view model after it.
			if (serviceType.FullName == "Common.Infrastructure.Connection.Ping.IMarketDataConnectionPingTimeoutMonitor")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Connection.Ping.MarketDataConnectionPingTimeoutMonitor), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Common.Infrastructure.Connection.Ping.IMarketDataConnectionPingTimeoutMonitor)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositTabViewModel")
			{
				// As with other view models here, the concrete class is a listed service too. The
				// registration stays PerDependency whichever type is used.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.DepositTabViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositTabViewModel), typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.DepositTabViewModel)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Unlike most methods here, the first test is for a concrete class name rather than an
		/// interface.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations489(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.Settings.IntegerParameterViewModelValidator")
			{
				// The implementation, the tested name and the only type in the array are the same
				// class, and the registration is Single with ByContainer.
				return CreateRegistrations(typeof(Mobile.ViewModels.Settings.IntegerParameterViewModelValidator), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Settings.IntegerParameterViewModelValidator)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.IOrderViewModel")
			{
				// The order view model is PerDependency, and its array lists the interface
				// followed by the concrete class.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.OrderViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Orders.IOrderViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Orders.OrderViewModel)});
			}
			return EmptyArray;
		}
		
		private static SingleThreadComponentRegistration[] GetRegistrations490(Type serviceType)
		{
			// As in GetRegistrations489, the first branch tests a concrete validator's own name
			// and registers it as Single with its own type as the only array entry.
			if (serviceType.FullName == "Mobile.ViewModels.Validation.ForgotPasswordDialogEmailValidator")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Validation.ForgotPasswordDialogEmailValidator), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Validation.ForgotPasswordDialogEmailValidator)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IFullScreenChartViewModel")
			{
				// Only IFullScreenChartViewModel is tested here. FullScreenChartViewModel appears
				// in the array but not in any comparison in this method.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.FullScreenChartViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Chart.FullScreenChart.IFullScreenChartViewModel), typeof(Mobile.ViewModels.Chart.FullScreenChart.FullScreenChartViewModel)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// With seven branches, this method holds the most names of any here. It also holds the
		/// only PerLifetimeScope registration in this file.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations491(Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.Cached.IRefreshMarketDepthTimeoutProvider")
			{
				return CreateRegistrations(typeof(Common.Domain.Symbols.MarketDepth.Cached.RefreshMarketDepthTimeoutProvider), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Domain.Symbols.MarketDepth.Cached.IRefreshMarketDepthTimeoutProvider)});
			}
			if (serviceType.FullName == "Common.Infrastructure.Server.Services.IHangingTrendbarRequestsTrackingService")
			{
				// The second type in the array comes from a different namespace,
				// Common.Domain.Chart, from the tested interface. A lookup for
				// IHangingTrendbarRequestsInfoProvider does not match in this method.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Services.HangingTrendbarRequestsTrackingService), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Infrastructure.Server.Services.IHangingTrendbarRequestsTrackingService), typeof(Common.Domain.Chart.IHangingTrendbarRequestsInfoProvider)});
			}
			if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Positions.Calculations.IRecalculatedPositionsStorage")
			{
				// Single: the Single PositionRecalculationService creates it in the main container.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Positions.Calculations.RecalculatedPositionsStorage), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Infrastructure.Server.Repositories.Positions.Calculations.IRecalculatedPositionsStorage)});
			}
			if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.ICIdAuthenticationStateMachine")
			{
				// This authentication state machine is PerDependency with Owned.Externally, so it
				// differs in lifetime from the Single registrations around it.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.CIdAuthenticationStateMachine), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.ICIdAuthenticationStateMachine)});
			}
			if (serviceType.FullName == "Mobile.AlgoModel.PluginSystem.ITimeZoneIdValidator")
			{
				return CreateRegistrations(typeof(Mobile.AlgoModel.PluginSystem.TimeZoneIdValidator), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.AlgoModel.PluginSystem.ITimeZoneIdValidator)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.IUIThreadDrawingViewModelCollection")
			{
				// This drawing collection is PerDependency with Owned.Externally.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.UIThreadDrawingViewModelCollection), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Chart.Panels.Drawings.IUIThreadDrawingViewModelCollection)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.IEquityStopLossDeactivationRequiredValueSourceFactory")
			{
				// This factory uses InstanceKind.PerLifetimeScope together with Owned.ByContainer.
				// The summary on GetRegistrations480 pairs lifetimes with ownership only for
				// Single and PerDependency, so this combination falls outside that rule.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.EquityStopLossDeactivationRequiredValueSourceFactory), InstanceKind.PerLifetimeScope, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.IEquityStopLossDeactivationRequiredValueSourceFactory)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// This method follows the same matching rules. One of its two names is a concrete
		/// class.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations492(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart.ISparkChartViewModel")
			{
				// This spark chart view model is PerDependency, and its array holds only the
				// interface.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart.SparkChartViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart.ISparkChartViewModel)});
			}
			// The tested name is the concrete class. The array also lists IDealDetailsViewModel,
			// but that interface name does not appear in any comparison in this method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetailsViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.History.IDealDetailsViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetailsViewModel)});
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// This method holds five branches: three Single, container-owned ones first, then two
		/// PerDependency, externally owned ones.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations493(Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Symbols.Quotes.Vwap.IVwapWithSpotQuoteFallbackValueSourceFactory")
			{
				return CreateRegistrations(typeof(Common.Domain.Symbols.Quotes.Vwap.VwapWithSpotQuoteFallbackValueSourceFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Domain.Symbols.Quotes.Vwap.IVwapWithSpotQuoteFallbackValueSourceFactory)});
			}
			// This is the FullName of IEnumLocalizationMapper closed over PositionStatus, with its
			// assembly identity written out in brackets.
			if (serviceType.FullName == "Common.ViewModels.Filters.IEnumLocalizationMapper`1[[Common.Domain.Trade.PositionStatus, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// Each closed mapper type gets its own mapper class. The array holds just the
				// closed generic interface that was tested.
				return CreateRegistrations(typeof(Common.ViewModels.Filters.PositionStatusLocalizationMapper), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.ViewModels.Filters.IEnumLocalizationMapper<Common.Domain.Trade.PositionStatus>)});
			}
			// The same generic interface closed over TradeSide has a different FullName from the
			// one closed over PositionStatus, so this test cannot catch the previous case.
			if (serviceType.FullName == "Common.ViewModels.Filters.IEnumLocalizationMapper`1[[Common.Domain.TradeSide, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				return CreateRegistrations(typeof(Common.ViewModels.Filters.TradeSideLocalizationMapper), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.ViewModels.Filters.IEnumLocalizationMapper<Common.Domain.TradeSide>)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.MaintenanceMode.IMaintenanceModeViewModel")
			{
				// The maintenance mode view model is PerDependency, and both its interface and its
				// concrete class are listed in the array.
				return CreateRegistrations(typeof(Mobile.ViewModels.MaintenanceMode.MaintenanceModeViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.MaintenanceMode.IMaintenanceModeViewModel), typeof(Mobile.ViewModels.MaintenanceMode.MaintenanceModeViewModel)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.IRectangleInteractionStrategy")
			{
				// This rectangle interaction strategy is PerDependency with Owned.Externally.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.RectangleInteractionStrategy), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.IRectangleInteractionStrategy)});
			}
			return EmptyArray;
		}
		
		private static SingleThreadComponentRegistration[] GetRegistrations494(Type serviceType)
		{
			// IInboundHandler is a general pipeline interface, yet this branch answers it with
			// SafeProtoMessageToProtoHandler alone, one per dependency, and also lists
			// ISafeProtoMessageToProtoHandler.
			if (serviceType.FullName == "Common.Connection.Connection.Pipelines.IInboundHandler")
			{
				// The array lists ISafeProtoMessageToProtoHandler first and IInboundHandler
				// second. Only IInboundHandler is tested, so a lookup for
				// ISafeProtoMessageToProtoHandler does not match in this method.
				return CreateRegistrations(typeof(Common.Connection.Handlers.Inbound.SafeProtoMessageToProtoHandler), InstanceKind.PerDependency, Owned.Externally, new Type[]{typeof(Common.Connection.Handlers.Inbound.ISafeProtoMessageToProtoHandler), typeof(Common.Connection.Connection.Pipelines.IInboundHandler)});
			}
			if (serviceType.FullName == "Common.Infrastructure.Analytic.IAnalyticsAnonymousIdProvider")
			{
				// This anonymous ID provider is Single with ByContainer.
				return CreateRegistrations(typeof(Common.Infrastructure.Analytic.AnalyticsAnonymousIdProvider), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Common.Infrastructure.Analytic.IAnalyticsAnonymousIdProvider)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.ITapedInRectangleBorderService")
			{
				// This border service is Single and container-owned, while
				// TapedInRectangleBorderService shares its namespace with the PerDependency
				// rectangle strategy in GetRegistrations493.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.TapedInRectangleBorderService), InstanceKind.Single, Owned.ByContainer, new Type[]{typeof(Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.ITapedInRectangleBorderService)});
			}
			// Every method here ends the same way: when no tested name matches, it returns the
			// class's EmptyArray member rather than calling CreateRegistrations.
			return EmptyArray;
		}
		
	}
}
