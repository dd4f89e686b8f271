/*
 * Maps a requested service type to the container registrations that can build it, by comparing the
 * type's FullName string against fixed keys. Each numbered method checks its own keys in turn. On
 * a match it passes CreateRegistrations the implementation class, the instance kind, the ownership
 * and the list of service types that one registration exposes. With no match it returns
 * EmptyArray. The methods are static and keep no state of their own, so they can be called
 * repeatedly and in any order.
 */
using System;
using Common.Domain.Equality;
using Common.Domain.Exchangers;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Time;
using Common.Infrastructure.Server.Statistic;
using Common.ViewModels.Formatting;
using Common.ViewModels.ValueSources.Orders;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.Indicators;
using Mobile.Domain.Autochartist;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;
using Mobile.ViewModels.Chart.DataSource;

namespace Mobile.Infrastructure.Container {
  public partial class CompileTimeRegistrations : ICompileTimeRegistrations {
    /// <summary>
    /// Answers six keys. It returns the entry whose key string equals serviceType.FullName, and the
    /// keys here are distinct, so reordering the checks does not change any result. A null
    /// serviceType throws NullReferenceException when FullName is read. A type whose FullName is
    /// null, such as a generic type parameter, matches no key and gets EmptyArray.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations432(Type serviceType) {
      // The key is a string literal, not a typeof comparison, so the compiler does not tie it to
      // the type. If IDepositDeferExchangerFactory is renamed or moved, the typeof list below
      // still compiles, but requests stop matching here and fall through to EmptyArray.
      if (serviceType.FullName == "Common.Domain.Exchangers.IDepositDeferExchangerFactory") {
        // Every Single entry in this file uses Owned.ByContainer, and every PerDependency
        // entry uses Owned.Externally. No entry mixes the two.
        return CreateRegistrations(typeof(DepositDeferExchangerFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(IDepositDeferExchangerFactory)
        });
      }
      // One Single entry exposes two service types. Worked case: a request for ISizeFormatter
      // matches here and gets a registration for SizeFormatter that lists both interfaces. A
      // request for IAssetClassTradingModeChangedEventListener matches no key in this method and
      // returns EmptyArray, because only the key string is compared, never the list.
      if (serviceType.FullName == "Common.ViewModels.Formatting.ISizeFormatter") {
        return CreateRegistrations(typeof(Common.ViewModels.Formatting.SizeFormatter), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(ISizeFormatter),
          typeof(Common.ViewModels.Services.AssetClass.IAssetClassTradingModeChangedEventListener)
        });
      }
      // The LightSymbols namespace is not among the using directives, so both the key and typeof
      // spell out the full name. If the type moves, change both together so they still name the
      // same type.
      if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.LightSymbols.ILightSymbolStorage") {
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.LightSymbols.LightSymbolStorage), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Infrastructure.Server.Symbol.LightSymbols.ILightSymbolStorage)
        });
      }
      // Single entry. The key and the list hold only the interface, so the concrete
      // LeverageChangeRequestService cannot be requested by its own name through this method.
      if (serviceType.FullName == "Mobile.ViewModels.Services.Leverage.ILeverageChangeRequestService") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Services.Leverage.LeverageChangeRequestService), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.Services.Leverage.ILeverageChangeRequestService)
        });
      }
      // PerDependency view model keyed by its interface. Requesting the concrete
      // ReferralVolumeViewModel by name finds no entry here.
      if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralVolumeViewModel") {
        return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralVolumeViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralVolumeViewModel)
        });
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.DataSource.IMobileUIThreadChartDataSource") {
        // PerDependency with Owned.Externally, so each request creates a new chart
        // data source.
        return CreateRegistrations(typeof(MobileUIThreadChartDataSource), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(IMobileUIThreadChartDataSource)
        });
      }
      // Reached for every type not named in the checks above. This includes the extra interfaces
      // that appear only inside a list, such as IAssetClassTradingModeChangedEventListener.
      return EmptyArray;
    }

    /// <summary>
    /// Answers three keys. Two are Single entries, for a factory and a comparer. The third is a
    /// PerDependency entry for OrderValuesFactory.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations433(Type serviceType) {
      if (serviceType.FullName == "Core.Framework.Extension.Threading.ISynchronizationEventFactory") {
        return CreateRegistrations(typeof(SynchronizationEventFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(ISynchronizationEventFactory)
        });
      }
      // This factory is PerDependency, so each dependent gets its own OrderValuesFactory rather
      // than a shared one. If it is switched to Single, change the Owned value as well so it
      // follows the pairing the other entries use.
      if (serviceType.FullName == "Common.ViewModels.ValueSources.Orders.IOrderValuesFactory") {
        return CreateRegistrations(typeof(Common.ViewModels.ValueSources.Orders.OrderValuesFactory), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(IOrderValuesFactory)
        });
      }
      // Single comparer keyed by its interface. All dependents comparing broker items get the same
      // instance.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Grouping.IBrokerViewModelItemsComparer") {
        return CreateRegistrations(typeof(BrokerViewModelItemsComparer), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(IBrokerViewModelItemsComparer)
        });
      }
      return EmptyArray;
    }

    /// <summary>
    /// Answers six keys. One of them is a closed generic type, whose FullName carries the
    /// assembly-qualified name of its type argument.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations434(Type serviceType) {
      // The loader is PerDependency, so every dependent receives a separate
      // RemoteGuiSettingsLoader.
      if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.GuiSettings.IRemoteGuiSettingsLoader") {
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.GuiSettings.RemoteGuiSettingsLoader), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Common.Infrastructure.Server.Connection.CId.GuiSettings.IRemoteGuiSettingsLoader)
        });
      }
      if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Roi.IFollowerRoiService") {
        return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.Roi.FollowerRoiService), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.Domain.Copy.Followers.Roi.IFollowerRoiService)
        });
      }
      // Single validator. It contrasts with PointSizeValidator in GetRegistrations440, which is
      // PerDependency.
      if (serviceType.FullName == "Mobile.ViewModels.Validation.Protection.IQuickTradeTakeProfitPipsRangeValidator") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Validation.Protection.QuickTradeTakeProfitPipsRangeValidator), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.Validation.Protection.IQuickTradeTakeProfitPipsRangeValidator)
        });
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IIndicatorPanelYTransformationCalculationService") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.IndicatorPanelYTransformationCalculationService), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.Chart.Services.IIndicatorPanelYTransformationCalculationService)
        });
      }
      // For a closed generic, FullName is the generic name, a backtick and the arity ("`1" for one
      // argument), then each argument's assembly-qualified name in double brackets. Here that
      // argument name carries the assembly name, version, culture and token. The literal must
      // match that text exactly. If ILightSymbol's assembly name or version changes,
      // typeof(IRepositoryItemsFilter<ILightSymbol>) still compiles, but this key stops matching
      // and the request gets EmptyArray.
      if (serviceType.FullName == "Common.Domain.Repositories.Collections.Filtering.IRepositoryItemsFilter`1[[Common.Domain.Symbols.ILightSymbol, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.LightSymbolsFilter), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.ILightSymbolsFilter), 
          typeof(IRepositoryItemsFilter<Common.Domain.Symbols.ILightSymbol>)
        });
      }
      // Single value source keyed by its interface. Only the interface is listed, so the concrete
      // class is not reachable by name here.
      if (serviceType.FullName == "Mobile.ViewModels.Accounts.IIsCreatingAnyTradingAccountValueSource") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.IsCreatingAnyTradingAccountValueSource), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.Accounts.IIsCreatingAnyTradingAccountValueSource)
        });
      }
      return EmptyArray;
    }

    /// <summary>
    /// Answers five keys. One of them, SymbolPriceAlertsTabViewModel, is a concrete class rather
    /// than an interface.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations435(Type serviceType) {
      if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IFavoriteStrategyProvidersService") {
        return CreateRegistrations(typeof(Mobile.Domain.Copy.StrategyProviders.FavoriteStrategyProvidersService), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.Domain.Copy.StrategyProviders.IFavoriteStrategyProvidersService)
        });
      }
      if (serviceType.FullName == "Mobile.ViewModels.WebView.IWebViewContainerBackPressedEventSource") {
        return CreateRegistrations(typeof(Mobile.ViewModels.WebView.WebViewContainerBackPressedEventSource), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.WebView.IWebViewContainerBackPressedEventSource)
        });
      }
      // PerDependency, so each dependent gets its own interaction strategy instance instead of
      // sharing one.
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel.IEquidistantPriceChannelInteractionStrategy") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel.EquidistantPriceChannelInteractionStrategy), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel.IEquidistantPriceChannelInteractionStrategy)
        });
      }
      // The key is the concrete class, and the list exposes both the class and its interface. A
      // request for SymbolPriceAlertsTabViewModel reaches this entry. A request for
      // ISymbolPriceAlertsTabViewModel matches no check in this method.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SymbolPriceAlertsTabViewModel") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SymbolPriceAlertsTabViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ISymbolPriceAlertsTabViewModel), 
          typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SymbolPriceAlertsTabViewModel)
        });
      }
      // Single factory. All dependents share the one WarningViewModelFactory the entry describes.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings.IWarningViewModelFactory") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings.WarningViewModelFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings.IWarningViewModelFactory)
        });
      }
      return EmptyArray;
    }

    /// <summary>
    /// Answers five keys. Two of them map a common or domain interface to an implementation in
    /// another namespace.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations436(Type serviceType) {
      // The key interface lives in Mobile.Domain and the implementation in Mobile.Infrastructure.
      // Only the interface is listed, so AutochartistRepository cannot be requested by its own
      // name.
      if (serviceType.FullName == "Mobile.Domain.Autochartist.IAutochartistRepository") {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Autochartist.AutochartistRepository), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(IAutochartistRepository)
        });
      }
      // The key is the common IAssetClassSettings, served by the mobile class
      // MobileAssetClassSettings. The same Single entry also exposes IMobileAssetClassSettings. A
      // request keyed by IMobileAssetClassSettings still gets EmptyArray from this method, since
      // that name is not a key here.
      if (serviceType.FullName == "Common.ViewModels.Services.AssetClass.IAssetClassSettings") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Services.AssetClasses.MobileAssetClassSettings), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.ViewModels.Services.AssetClass.IAssetClassSettings), 
          typeof(Mobile.ViewModels.Services.AssetClasses.IMobileAssetClassSettings)
        });
      }
      // Here the interface is the key and the concrete class is only listed. The price alerts tab
      // entry in GetRegistrations435 is the reverse: its concrete class is the key.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.IFindAndAddSymbolTreeViewModel") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.FindAndAddSymbolTreeViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.IFindAndAddSymbolTreeViewModel), 
          typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.FindAndAddSymbolTreeViewModel)
        });
      }
      // LightSymbolsFilter is also reached from the IRepositoryItemsFilter<ILightSymbol> key in
      // GetRegistrations434, with the same class, lifetime and interface list. Change both entries
      // together, or the two keys will describe the same service differently. Being
      // PerDependency, each request through either key gets its own instance.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.ILightSymbolsFilter") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.LightSymbolsFilter), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.ILightSymbolsFilter), 
          typeof(IRepositoryItemsFilter<Common.Domain.Symbols.ILightSymbol>)
        });
      }
      // PerDependency menu item view model. Each dependent gets its own instance.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.IStopCopyingMenuItemViewModel") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.StopCopyingMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.IStopCopyingMenuItemViewModel)
        });
      }
      return EmptyArray;
    }

    /// <summary>
    /// Answers seven keys, all of them Single entries owned by the container.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations437(Type serviceType) {
      // A second closed generic key, built the same way. The bracketed part is RegistrationData's
      // assembly-qualified name and must match exactly. The Single entry exposes both
      // IRegistrationDataEqualer and IEqualer<RegistrationData>, but only the generic name is
      // checked as a key here.
      if (serviceType.FullName == "Common.Domain.Equality.IEqualer`1[[Common.Domain.ProfileManagement.RegistrationData, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]") {
        return CreateRegistrations(typeof(Common.Domain.ProfileManagement.RegistrationDataEqualer), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Domain.ProfileManagement.IRegistrationDataEqualer), 
          typeof(IEqualer<Common.Domain.ProfileManagement.RegistrationData>)
        });
      }
      if (serviceType.FullName == "Common.ViewModels.Formatting.IUnitFormatter") {
        return CreateRegistrations(typeof(Common.ViewModels.Formatting.UnitFormatter), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(IUnitFormatter)
        });
      }
      // The key interface is in Common.Domain.Time and the implementation in
      // Common.Infrastructure.Time. Only the interface is exposed.
      if (serviceType.FullName == "Common.Domain.Time.IObsoleteUserTimeService") {
        return CreateRegistrations(typeof(Common.Infrastructure.Time.ObsoleteUserTimeService), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(IObsoleteUserTimeService)
        });
      }
      if (serviceType.FullName == "Common.Infrastructure.Server.Caching.IHistoryDateTimeRangesService") {
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Caching.HistoryDateTimeRangesService), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Infrastructure.Server.Caching.IHistoryDateTimeRangesService)
        });
      }
      if (serviceType.FullName == "Mobile.Infrastructure.PromptReview.IPromptReviewDaemon") {
        return CreateRegistrations(typeof(Mobile.Infrastructure.PromptReview.PromptReviewDaemon), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.Infrastructure.PromptReview.IPromptReviewDaemon)
        });
      }
      // A mobile implementation serves a Common interface key. Requests for the Common interface
      // through this method receive MobileAnalyticEventCommonPropertiesProvider.
      if (serviceType.FullName == "Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IAnalyticEventCommonPropertiesProvider") {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.MobileAnalyticEventCommonPropertiesProvider), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IAnalyticEventCommonPropertiesProvider)
        });
      }
      if (serviceType.FullName == "Mobile.ViewModels.Settings.QuickTrade.Validation.IQuickTradeTakeProfitViewModelValidator") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Settings.QuickTrade.Validation.QuickTradeTakeProfitViewModelValidator), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.Settings.QuickTrade.Validation.IQuickTradeTakeProfitViewModelValidator)
        });
      }
      return EmptyArray;
    }

    /// <summary>
    /// Answers five keys. Three are Single entries and two are PerDependency view models or value
    /// sources.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations438(Type serviceType) {
      if (serviceType.FullName == "Common.Infrastructure.Server.Statistic.IStartingBalanceProvider") {
        return CreateRegistrations(typeof(StartingBalanceProvider), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(IStartingBalanceProvider)
        });
      }
      // Single factory imported through the Mobile.AlgoModel.Indicators using directive, which is
      // why both the key and typeof use short or full forms of the same name.
      if (serviceType.FullName == "Mobile.AlgoModel.Indicators.ISynchronizeIndicatorParameterValuesUIThreadServiceFactory") {
        return CreateRegistrations(typeof(SynchronizeIndicatorParameterValuesUIThreadServiceFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(ISynchronizeIndicatorParameterValuesUIThreadServiceFactory)
        });
      }
      if (serviceType.FullName == "Mobile.ViewModels.Lazy.IMainThreadLazyFeatureMonitor") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Lazy.MainThreadLazyFeatureMonitor), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.Lazy.IMainThreadLazyFeatureMonitor)
        });
      }
      if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IKycProfileSingleDocumentViewModel") {
        // PerDependency with Owned.Externally, so each request creates its own document
        // view model.
        return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.KycProfileSingleDocumentViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Kyc.Sections.Final.IKycProfileSingleDocumentViewModel)
        });
      }
      // PerDependency, so dependents asking for this value source each get a separate instance
      // rather than a shared one.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Timeline.INextNewsItemIndexValueSource") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.NextNewsItemIndexValueSource), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.INextNewsItemIndexValueSource)
        });
      }
      return EmptyArray;
    }

    /// <summary>
    /// Answers six keys. These map repository, translator and view model types, and one concrete
    /// view model key.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations439(Type serviceType) {
      if (serviceType.FullName == "Common.Domain.Repositories.Collections.IRepositoryItemsCollectionFactory") {
        return CreateRegistrations(typeof(RepositoryItemsCollectionFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(IRepositoryItemsCollectionFactory)
        });
      }
      if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.ICryptoExchangeQuestionTranslator") {
        return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.CryptoExchangeQuestionTranslator), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Infrastructure.Server.ProfileManagement.Translation.ICryptoExchangeQuestionTranslator)
        });
      }
      // The key interface is in Common.Domain.Trading.History and the implementation in the
      // Repositories.Deals namespace. Only the interface is exposed.
      if (serviceType.FullName == "Common.Domain.Trading.History.ISortedHistoricalTradesRepository") {
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Deals.SortedHistoricalTradesRepository), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Domain.Trading.History.ISortedHistoricalTradesRepository)
        });
      }
      // The key, the implementation and the list all name the concrete HtmlViewerViewModel, with
      // no interface. Only that exact class name reaches this entry.
      if (serviceType.FullName == "Mobile.ViewModels.Browser.HtmlViewer.HtmlViewerViewModel") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Browser.HtmlViewer.HtmlViewerViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Browser.HtmlViewer.HtmlViewerViewModel)
        });
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionDetailsTabViewModel") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.ModifyPositionDetailsTabViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionDetailsTabViewModel)
        });
      }
      // Single service keyed by its interface. Every dependent shares one
      // EntryPriceViewModelDefaultPriceService.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.IEntryPriceViewModelDefaultPriceService") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.EntryPriceViewModelDefaultPriceService), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.IEntryPriceViewModelDefaultPriceService)
        });
      }
      return EmptyArray;
    }

    /// <summary>
    /// Answers three keys. Two are PerDependency entries and one is a Single watchlist manager.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations440(Type serviceType) {
      // The key interface is in Common.Domain.CId.Watchlist and the implementation in the server
      // connection namespace. Single, so one manager serves all dependents.
      if (serviceType.FullName == "Common.Domain.CId.Watchlist.IWatchlistManagerService") {
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Watchlist.WatchlistManagerService), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Domain.CId.Watchlist.IWatchlistManagerService)
        });
      }
      // Unlike the protection validators, which are Single, this validator is PerDependency, so
      // each dependent gets its own PointSizeValidator.
      if (serviceType.FullName == "Mobile.ViewModels.Validation.IPointSizeValidator") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Validation.PointSizeValidator), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Validation.IPointSizeValidator)
        });
      }
      // A concrete class key again. The list exposes ISymbolOrdersTabViewModel too, but that
      // interface is not a key in this method.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.SymbolOrdersTabViewModel") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.SymbolOrdersTabViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ISymbolOrdersTabViewModel), 
          typeof(Mobile.ViewModels.Apps.TradeApp.Orders.SymbolOrdersTabViewModel)
        });
      }
      return EmptyArray;
    }

    /// <summary>
    /// Answers eight keys, the most in this file. Three of them expose more than one service type
    /// from a single entry.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations441(Type serviceType) {
      if (serviceType.FullName == "Common.Connection.Translators.IProtoRangeBarTranslator") {
        return CreateRegistrations(typeof(Common.Connection.Translators.ProtoRangeBarTranslator), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Connection.Translators.IProtoRangeBarTranslator)
        });
      }
      if (serviceType.FullName == "Common.Infrastructure.Connection.CreateAccount.Factories.IProtoCreateDemoTraderAccountReqFactory") {
        return CreateRegistrations(typeof(Common.Infrastructure.Connection.CreateAccount.Factories.ProtoCreateDemoTraderAccountReqFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Infrastructure.Connection.CreateAccount.Factories.IProtoCreateDemoTraderAccountReqFactory)
        });
      }
      // DealsSplitRangeStrategy is keyed under the general ISplitRangeStrategy and also exposes
      // IDealsSplitRangeStrategy. No check in this method uses the deals-specific interface as a
      // key.
      if (serviceType.FullName == "Common.Infrastructure.Server.SplitRangeRequester.ISplitRangeStrategy") {
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Deals.DealsSplitRangeStrategy), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Infrastructure.Server.Repositories.Deals.IDealsSplitRangeStrategy), 
          typeof(Common.Infrastructure.Server.SplitRangeRequester.ISplitRangeStrategy)
        });
      }
      // One Single entry serves three interfaces: the connection manager, the main connection
      // status provider and the logged-in user service. Only the ICIdMainConnectionManager key
      // leads to it in this method.
      if (serviceType.FullName == "Common.Domain.CId.Authentication.ICIdMainConnectionManager") {
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.CIdMainConnectionManager), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Domain.CId.Authentication.ICIdMainConnectionManager), 
          typeof(Common.Domain.Connection.ICIdMainConnectionStatusProvider), 
          typeof(Common.Domain.Connection.ICIdLoggedInUserService)
        });
      }
      // Single default-value service keyed by its interface.
      if (serviceType.FullName == "Mobile.ViewModels.Services.ITakeProfitPipsDefaultValueService") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Services.TakeProfitPipsDefaultValueService), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.Services.ITakeProfitPipsDefaultValueService)
        });
      }
      if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentProcessingStatusProvider") {
        // PerDependency, so each upload view model can get its own status provider
        // instance.
        return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.KycAttachmentProcessingStatusProvider), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentProcessingStatusProvider)
        });
      }
      // PerDependency upload view model, so each dependent gets its own instance.
      if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycProfileDocumentUploadViewModel") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.KycProfileDocumentUploadViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycProfileDocumentUploadViewModel)
        });
      }
      // A concrete class key whose list also exposes IFundsManagementViewModel. A request for that
      // interface matches nothing here.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementViewModel") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementViewModel), 
          typeof(Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementViewModel)
        });
      }
      return EmptyArray;
    }

    /// <summary>
    /// Answers four keys. Three are Single entries and one is a PerDependency concrete view model.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations442(Type serviceType) {
      // Single factory. One InMemoryGuiSettingsSectionsProviderFactory serves all dependents.
      if (serviceType.FullName == "Common.Infrastructure.Server.GuiSettings.IInMemoryGuiSettingsSectionsProviderFactory") {
        return CreateRegistrations(typeof(Common.Infrastructure.Server.GuiSettings.InMemoryGuiSettingsSectionsProviderFactory), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Common.Infrastructure.Server.GuiSettings.IInMemoryGuiSettingsSectionsProviderFactory)
        });
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Instrumentation.IStartupPerformanceNotificationService") {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Instrumentation.StartupPerformanceNotificationService), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.Infrastructure.Instrumentation.IStartupPerformanceNotificationService)
        });
      }
      // A concrete class key with both the class and IActivateAccountViewModel listed. Only the
      // concrete name matches in this method.
      if (serviceType.FullName == "Mobile.ViewModels.Kyc.ActivateAccountViewModel") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.ActivateAccountViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[]{
          typeof(Mobile.ViewModels.Kyc.IActivateAccountViewModel), 
          typeof(Mobile.ViewModels.Kyc.ActivateAccountViewModel)
        });
      }
      // Single theme configuration keyed by its interface. Every dependent shares the same
      // ChartLightThemeConfiguration.
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IChartLightThemeConfiguration") {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Colors.ChartLightThemeConfiguration), InstanceKind.Single, Owned.ByContainer, new Type[]{
          typeof(Mobile.ViewModels.Chart.Colors.IChartLightThemeConfiguration)
        });
      }
      // Any type not among the four keys above, including IActivateAccountViewModel, ends here
      // with EmptyArray.
      return EmptyArray;
    }
  }
}
