using System;
using System.Diagnostics.CodeAnalysis;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container 
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations26(Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Latency.IAverageLatencyCalculator")
				return CreateRegistrations(typeof(Common.Domain.Latency.AverageLatencyCalculator), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Domain.Latency.IAverageLatencyCalculator));
			if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Size.ISymbolSizePropertiesProvider")
				return CreateRegistrations(typeof(Common.ViewModels.SymbolInfo.Providers.Size.SymbolSizePropertiesProvider), InstanceKind.PerDependency, Owned.Externally, typeof(Common.ViewModels.SymbolInfo.Providers.Size.ISymbolSizePropertiesProvider), typeof(Common.ViewModels.Services.AssetClass.ITradingModeChangedListener));
			if (serviceType.FullName == "Common.ViewModels.EmailAlerts.MarginCallAlerts.IMarginLevelsFactory")
				return CreateRegistrations(typeof(Common.ViewModels.EmailAlerts.MarginCallAlerts.MarginLevelsFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.EmailAlerts.MarginCallAlerts.IMarginLevelsFactory));
			if (serviceType.FullName == "Common.Infrastructure.Persistence.Initialization.IMementoFactory")
				return CreateRegistrations(typeof(Common.Infrastructure.Persistence.Initialization.MementoFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Persistence.Initialization.IMementoFactory));
			if (serviceType.FullName == "Mobile.ViewModels.IRegistrationScreenOpenedPersistService")
				return CreateRegistrations(typeof(Mobile.ViewModels.RegistrationScreenOpenedPersistService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.IRegistrationScreenOpenedPersistService));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorLineViewModelFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Indicators.IndicatorLineViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorLineViewModelFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.IStrategyProvidersFilterToolbarItemViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.StrategyProvidersFilterToolbarItemViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.IStrategyProvidersFilterToolbarItemViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.Notifications.IRestartCopyingNotificationFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.Notifications.RestartCopyingNotificationFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.Notifications.IRestartCopyingNotificationFactory));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations27(Type serviceType)
		{
			if (serviceType.FullName == "Common.ViewModels.PopupNotifications.ITradeCommandNotification")
				return CreateRegistrations(typeof(Common.ViewModels.PopupNotifications.TradeCommandPopupNotification), InstanceKind.PerDependency, Owned.Externally, typeof(Common.ViewModels.PopupNotifications.ITradeCommandNotification), typeof(Common.ViewModels.Notifications.ITwoStatePopupNotification), typeof(Common.Domain.PopupNotifications.IPopupNotification));
			if (serviceType.FullName == "Common.ViewModels.FluidOnBoarding.Ribbon.IUserForceHideFluidOnboardingEventSource")
				return CreateRegistrations(typeof(Common.ViewModels.FluidOnBoarding.Ribbon.UserForceHideFluidOnboardingRibbonEventSource), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.FluidOnBoarding.Ribbon.IUserForceHideFluidOnboardingEventSource), typeof(Common.ViewModels.FluidOnBoarding.Ribbon.IUserForceHideFluidOnboardingRibbonService));
			if (serviceType.FullName == "Common.Domain.CId.Authentication.IAutoCreateNewTradingAccountService")
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.AutoCreateNewTradingAccountService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.CId.Authentication.IAutoCreateNewTradingAccountService));
			if (serviceType.FullName == "Mobile.ViewModels.Accounts.IIsCreatingDemoTradingAccountValueSource")
				return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.IsCreatingDemoTradingAccountValueSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Accounts.IIsCreatingDemoTradingAccountValueSource));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations28(Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Assets.DepositAsset.IAccountMarginLevelIsLowValueSource")
				return CreateRegistrations(typeof(Common.Domain.Assets.DepositAsset.AccountMarginLevelIsLowValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Domain.Assets.DepositAsset.IAccountMarginLevelIsLowValueSource));
			if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.TickBars.TickBarsSourceOrigin")
				return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.TickBars.TickBarsSourceOrigin), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Infrastructure.Server.ChartSource.TickBars.TickBarsSourceOrigin));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations29(Type serviceType)
		{
			if (serviceType.FullName == "Common.Infrastructure.Server.Statistic.ISymbolDayStatisticRepository")
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Statistic.SymbolDayStatisticRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Statistic.ISymbolDayStatisticRepository));
			if (serviceType.FullName == "Common.Domain.Account.IIsAccountActivatedValueSource")
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Account.IsAccountActivatedValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Domain.Account.IIsAccountActivatedValueSource));
			if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IBlotterItemComparer")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Items.BlotterItemComparer), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Blotter.Items.IBlotterItemComparer));
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.ISectionFilledEventSource")
				return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.SectionFilledEventSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Kyc.Sections.ISectionFilledEventSource));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations30(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Refer.IReferMenuTypeValueSource")
				return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Refer.ReferMenuTypeValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Navigation.Items.Refer.IReferMenuTypeValueSource));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations31(Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.CId.Watchlist.IHubCloudWatchlistService")
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Watchlist.HubCloudWatchlistService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.CId.Watchlist.IHubCloudWatchlistService));
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories.IKycProfileValueAdapterFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories.KycProfileValueAdapterFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories.IKycProfileValueAdapterFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IProfitFormattedWithPrefixValueSourceFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.ProfitFormattedWithPrefixValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IProfitFormattedWithPrefixValueSourceFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.ISpotPricesTitleViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Title.SpotPricesTitleViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Panels.Title.ISpotPricesTitleViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.IIchimokuCloudsHalfViewModelFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.IchimokuCloudsHalfViewModelFactory), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.IIchimokuCloudsHalfViewModelFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Details.NewsDetailsViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.NewsDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.INewsDetailsViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.NewsDetailsViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.IAccountSelectorViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.AccountSelectorViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.IAccountSelectorViewModel));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations32(Type serviceType)
		{
			if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Positions.IProtoMarginChangedEventSource")
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Positions.ProtoMarginChangedEventSource), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Repositories.Positions.IProtoMarginChangedEventSource));
			if (serviceType.FullName == "Common.Domain.Application.Themes.ICurrentThemeService")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Application.Themes.MobileCurrentThemeService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Application.Themes.ICurrentThemeService));
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.IKycExplanationTextRepository")
				return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.KycExplanationTextRepository), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Kyc.Properties.IKycExplanationTextRepository));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositDemoViewModelValidator")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.DepositDemoViewModelValidator), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositDemoViewModelValidator));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations33(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Connection.IMobileSymbolNameReconnectionSupervisor")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.MobileSymbolNameReconnectionSupervisor), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Connection.IMobileSymbolNameReconnectionSupervisor));
			if (serviceType.FullName == "Mobile.ViewModels.Main.NavigationHeaderViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Main.NavigationHeaderViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Main.INavigationHeaderViewModel), typeof(Mobile.ViewModels.Main.NavigationHeaderViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Transactions.ITransactionsTabViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Transactions.TransactionsTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Transactions.ITransactionsTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Transactions.TransactionsTabViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Details.IFollowerDetailsViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Details.FollowerDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Details.IFollowerDetailsViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Details.FollowerDetailsViewModel));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations34(Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.ServerVersion.IServerVersionRepository")
				return CreateRegistrations(typeof(Common.Infrastructure.Server.ServerVersion.ServerVersionRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.ServerVersion.IServerVersionRepository));
			if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Bootstrapper.IBlotterAppOnceActivatedValueSource")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Bootstrapper.BlotterAppOnceActivatedValueSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Blotter.Bootstrapper.IBlotterAppOnceActivatedValueSource));
			if (serviceType.FullName == "Common.Infrastructure.Analytic.Monitors.Time.IFifteenSecondsInAppAnalyticMonitor")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Monitors.Time.MobileFifteenSecondsInAppAnalyticMonitor), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Analytic.Monitors.Time.IFifteenSecondsInAppAnalyticMonitor));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine.IHorizontalLineInteractionStrategy")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine.HorizontalLineInteractionStrategy), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine.IHorizontalLineInteractionStrategy));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorTreeViewModelFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IndicatorTreeViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorTreeViewModelFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Details.ITargetDetailsViewModelFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Details.TargetDetailsViewModelFactory), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Targets.Details.ITargetDetailsViewModelFactory));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations35(Type serviceType)
		{
			if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolDynamicLeverageTierViewModel")
				return CreateRegistrations(typeof(Common.ViewModels.SymbolInfo.SymbolDynamicLeverageTierViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Common.ViewModels.SymbolInfo.ISymbolDynamicLeverageTierViewModel));
			if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ErrorState")
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ErrorState), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ErrorState));
			if (serviceType.FullName == "Common.Domain.Trade.Calculations.IMarginCalculationService")
				return CreateRegistrations(typeof(Mobile.Domain.Trading.MarginCalculationService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Trade.Calculations.IMarginCalculationService));
			if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IBlotterFilterAutoUpdateDaemon")
				return CreateRegistrations(typeof(Mobile.Domain.Blotter.Filter.Update.BlotterFilterAutoUpdateDaemon), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Blotter.Filter.Update.IBlotterFilterAutoUpdateDaemon));
			if (serviceType.FullName == "Mobile.AlgoModel.Chart.IScalePrecisionCalculator")
				return CreateRegistrations(typeof(Mobile.AlgoModel.Chart.ScalePrecisionCalculator), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.AlgoModel.Chart.IScalePrecisionCalculator));
			if (serviceType.FullName == "Mobile.Domain.Chat.IAllChatMessageRepository")
				return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.AllChatMessageRepository), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Chat.IAllChatMessageRepository));
			if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IChatDownloadAttachmentService")
				return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.ChatDownloadAttachmentService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Chat.Attachments.IChatDownloadAttachmentService));
			if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.IMarginCallNotificationService")
				return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Alerts.MobileMarginCallNotificationService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.CId.EmailAlerts.IMarginCallNotificationService));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IPositionProtectionIsValidValueSourceFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.PositionProtectionIsValidValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.IPositionProtectionIsValidValueSourceFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.ChartOptionsPageViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartOptionsPageViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Options.IChartOptionsPageViewModel), typeof(Mobile.ViewModels.Chart.Options.ChartOptionsPageViewModel));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations36(Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Async.IPromiseFactory")
				return CreateRegistrations(typeof(Common.Domain.Async.PromiseFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Async.IPromiseFactory));
			if (serviceType.FullName == "Common.Domain.Trade.IDomainEntityByIdService`1[[Common.Domain.Deals.IDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Deals.DealByIdService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Deals.IDealByIdService<Common.Domain.Deals.IDeal>), typeof(Common.Domain.Trade.IDomainEntityByIdService<Common.Domain.Deals.IDeal>));
			if (serviceType.FullName == "Common.Domain.Trade.IDomainEntityByIdService`1[[Common.Domain.Deals.IDepthSnapshot, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Deals.DepthSnapshotServiceWithCashing), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Deals.IDepthSnapshotServiceWithCashing), typeof(Common.Domain.Trade.IDomainEntityByIdService<Common.Domain.Deals.IDepthSnapshot>));
			if (serviceType.FullName == "Mobile.AlgoModel.PluginSystem.IMainThreadIndicatorInstanceFactory")
				return CreateRegistrations(typeof(Mobile.AlgoModel.PluginSystem.MainThreadIndicatorInstanceFactory), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.AlgoModel.PluginSystem.IMainThreadIndicatorInstanceFactory));
			if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Bootstrapper.IBlotterLazyFeatureLoader")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Bootstrapper.BlotterLazyFeatureLoader), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Blotter.Bootstrapper.IBlotterLazyFeatureLoader));
			if (serviceType.FullName == "Mobile.ViewModels.Services.AssetClasses.IMobileAssetClassSettings")
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.AssetClasses.MobileAssetClassSettings), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.Services.AssetClass.IAssetClassSettings), typeof(Mobile.ViewModels.Services.AssetClasses.IMobileAssetClassSettings));
			return EmptyArray;
		}

#if !DEPLOYER_STATIC
		private
#endif
		static SingleThreadComponentRegistration[] GetRegistrations37(Type serviceType)
		{
			if (serviceType.FullName == "Core.Framework.Extension.Implementation.Time.Tics.IntTickProvider")
				return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Time.Tics.IntTickProvider), InstanceKind.Single, Owned.ByContainer, typeof(Core.Framework.Extension.Time.Ticks.IIntTickProvider), typeof(Core.Framework.Extension.Implementation.Time.Tics.IntTickProvider));
			if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.CId.IHubConnectPromiseFactory")
				return CreateRegistrations(typeof(Common.Infrastructure.Connection.Connections.CId.HubConnectPromiseFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.Connections.CId.IHubConnectPromiseFactory));
			if (serviceType.FullName == "Mobile.Domain.Context.ICommentContext")
				return CreateRegistrations(typeof(Mobile.Domain.Context.CommentContext), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.Domain.Context.ICommentContext));
			return EmptyArray;
		}

	}
}
