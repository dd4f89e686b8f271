/*
 * Maps a requested service type to its component registrations by comparing serviceType.FullName
 * against fixed name strings, with one static lookup method per group of names in the
 * CompileTimeRegistrations class. Each method tests its names in order. On the first exact match
 * it passes CreateRegistrations the implementation type, an InstanceKind lifetime, an Owned
 * setting and the array of service types that registration is exposed as; when nothing matches it
 * returns EmptyArray. The methods keep no state and read only their argument, so they can be
 * called in any order, and the same type name always takes the same branch. Matching is by name
 * string, not by Type identity, so each literal has to be kept in step with the typeof expressions
 * beside it whenever a type is renamed or moved.
 */
using System;
using System.ComponentModel;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Holds three names, all interfaces. A request for any other type, including an
        /// implementation such as CopyTextToClipboardService itself, matches none of them and gets
        /// EmptyArray, because only the interface names are tested.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations233(Type serviceType)
        {
            // C# string == is ordinal and case-sensitive, so FullName must equal the literal
            // exactly, namespace and dots included; a name differing only in case would miss and
            // fall to EmptyArray. A null serviceType throws NullReferenceException when FullName
            // is read, before any comparison runs.
            if (serviceType.FullName == "Mobile.ViewModels.Services.ICopyTextToClipboardService") 
                return CreateRegistrations(
                     typeof(Mobile.Infrastructure.Services.CopyTextToClipboardService),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Services.ICopyTextToClipboardService) }
                     );
            // PerDependency: each request builds a fresh loading queue rather than sharing
            // one, unlike the Single services around it.
            if (serviceType.FullName == "Mobile.Infrastructure.Persistence.PersistenceService.IMementoesLoadingQueue") 
                return CreateRegistrations(
                     typeof(Mobile.Infrastructure.Persistence.PersistenceService.MementoesLoadingQueue),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.Infrastructure.Persistence.PersistenceService.IMementoesLoadingQueue) }
                     );
            // Example: for typeof(ICustomColorPickerViewModel), the first two comparisons fail and
            // this third one succeeds. The method then returns a PerDependency, externally owned
            // registration exposed only as that interface.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.ICustomColorPickerViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.CustomColorPickerViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.ICustomColorPickerViewModel) }
                     );
            // Reached when none of the three names match. For a generic type parameter FullName is
            // null; == between null and a literal is just false, so such a type also ends here
            // instead of throwing.
            return EmptyArray;
        }
        
        /// <summary>
        /// Throughout these methods every Single is paired with Owned.ByContainer and every
        /// PerDependency with Owned.Externally. Changing an entry's lifetime without its ownership
        /// would make it the only one that breaks that pairing.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations234(Type serviceType)
        {
            // The interface sits under Common.Infrastructure but the implementation under
            // Mobile.Infrastructure.Account. If the interface is moved, the compiler flags the
            // stale typeof but never the stale literal, which would then silently stop matching;
            // both must be updated together.
            if (serviceType.FullName == "Common.Infrastructure.Connection.CreateAccount.ICreateDemoAccountLoggerStrategy") 
                return CreateRegistrations(
                     typeof(Mobile.Infrastructure.Account.CreateDemoAccountLoggerStrategy),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Infrastructure.Connection.CreateAccount.ICreateDemoAccountLoggerStrategy) }
                     );
            // Interface and implementation share the QuickTrade namespace, so a rename of that
            // namespace touches three places in this entry: the literal and both typeof
            // expressions.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.QuickTrade.IMarketOrderCommandListener") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Symbols.Trade.QuickTrade.MarketOrderCommandListener),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Symbols.Trade.QuickTrade.IMarketOrderCommandListener) }
                     );
            // The implementation lives under Editable.BooleanProperties.Validation while the
            // interface it is registered for lives under Selectable.Factories. The lookup is keyed
            // only on the interface name, so the implementation's namespace has no effect on which
            // requests reach this entry.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IUsTaxCitizenValidator") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties.Validation.UsTaxCitizenValidator),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IUsTaxCitizenValidator) }
                     );
            // Container-owned Single like the validator above. The exposed-types array lists only
            // the factory interface, not the ExtraDataDownloaderFactory class name.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.LazyLoading.IExtraDataDownloaderFactory") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Chart.LazyLoading.ExtraDataDownloaderFactory),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Chart.LazyLoading.IExtraDataDownloaderFactory) }
                     );
            // This entry and the next come from the same Crosshair.Magnetic namespace and pass the
            // same PerDependency and Owned.Externally arguments. Each is keyed on its own
            // interface name, so the two are matched independently and neither depends on the
            // other's position.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.ICloseMagneticStrategy") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.CloseMagneticStrategy),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.ICloseMagneticStrategy) }
                     );
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.IMagneticChartPriceCalculationService") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.MagneticChartPriceCalculationService),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.IMagneticChartPriceCalculationService) }
                     );
            // Long names are compared in full. A difference in any one character, such as a
            // misspelled Autochartists segment, drops the request to EmptyArray with no error
            // raised here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.ISymbolOverviewAutochartistsCardViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.SymbolOverviewAutochartistsCardViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.ISymbolOverviewAutochartistsCardViewModel) }
                     );
            // Seven names are tested before this line is reached, so a miss in this method costs
            // seven string comparisons.
            return EmptyArray;
        }
        
        /// <summary>
        /// Keys here span Common.Infrastructure, Common.Domain and Mobile namespaces. The first
        /// four entries are Single with Owned.ByContainer, and the last two are PerDependency with
        /// Owned.Externally.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations235(Type serviceType)
        {
            // Example: typeof(IPeriodOfExecutionQuestionTranslator).FullName equals this literal,
            // so that request returns at the first comparison without checking the other five
            // names.
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IPeriodOfExecutionQuestionTranslator") 
                return CreateRegistrations(
                     typeof(Common.Infrastructure.Server.ProfileManagement.Translation.PeriodOfExecutionQuestionTranslator),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IPeriodOfExecutionQuestionTranslator) }
                     );
            // The contract is in Common.Domain.Transactions and the implementation in
            // Common.Infrastructure.Server.Repositories. The implementation goes in the first
            // argument and the interface in the exposed-types array, which is the argument order
            // every call in these methods uses.
            if (serviceType.FullName == "Common.Domain.Transactions.ILazyTransactionRepository") 
                return CreateRegistrations(
                     typeof(Common.Infrastructure.Server.Repositories.LazyTransactionRepository),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Domain.Transactions.ILazyTransactionRepository) }
                     );
            if (serviceType.FullName == "Common.Infrastructure.Server.GuiSettings.Kyc.IKycGuiSettingsStorage") 
                return CreateRegistrations(
                     typeof(Common.Infrastructure.Server.GuiSettings.Kyc.KycGuiSettingsStorage),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Infrastructure.Server.GuiSettings.Kyc.IKycGuiSettingsStorage) }
                     );
            // Another domain-to-infrastructure pairing: the interface is under
            // Common.Domain.CId.EmailAlerts and the class under
            // Common.Infrastructure.Server.Connection.CId.Alerts. Only the interface path appears
            // in the literal.
            if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.IEmailStatementAlertService") 
                return CreateRegistrations(
                     typeof(Common.Infrastructure.Server.Connection.CId.Alerts.EmailStatementAlertService),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Domain.CId.EmailAlerts.IEmailStatementAlertService) }
                     );
            // The storage migrator is PerDependency, so each request gets a separate
            // migrator instance.
            if (serviceType.FullName == "Mobile.Infrastructure.Persistence.Migration.IMobileStorageMigrator") 
                return CreateRegistrations(
                     typeof(Mobile.Infrastructure.Persistence.Migration.MobileStorageMigrator),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.Infrastructure.Persistence.Migration.IMobileStorageMigrator) }
                     );
            // The blotter error view model takes the same PerDependency, Owned.Externally
            // arguments as the migrator above. It is the last of the six names tested in this
            // method.
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.IBlotterErrorViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Blotter.BlotterErrorViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Blotter.IBlotterErrorViewModel) }
                     );
            // Six comparisons precede this fallback.
            return EmptyArray;
        }
        
        /// <summary>
        /// Of the five entries, the first is keyed on a concrete class rather than an interface,
        /// and the last exposes two service types instead of one.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations236(Type serviceType)
        {
            // Keyed on the concrete class name and exposed only as that class. A request for
            // AffectedSymbolListViewModel itself matches here, and this method tests no interface
            // name for it.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.AffectedSymbols.AffectedSymbolListViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Symbols.AffectedSymbols.AffectedSymbolListViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Symbols.AffectedSymbols.AffectedSymbolListViewModel) }
                     );
            // The settings tab view model is PerDependency and owned externally, and it is exposed
            // only through IAssetsSettingsTabViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.AssetsSettings.IAssetsSettingsTabViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Settings.AssetsSettings.AssetsSettingsTabViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Settings.AssetsSettings.IAssetsSettingsTabViewModel) }
                     );
            // DayDescriptionService is a container-owned Single placed between PerDependency
            // entries. Order does not matter for the result, because each literal in this method
            // is distinct.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.IDayDescriptionService") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.TradeApp.News.DayDescriptionService),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.News.IDayDescriptionService) }
                     );
            // A factory registered as Single with Owned.ByContainer; the interface and
            // implementation share the Details.Context namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context.IStrategyProviderContextFactory") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context.StrategyProviderContextFactory),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context.IStrategyProviderContextFactory) }
                     );
            // Keyed on the interface name, but the exposed-types array lists both
            // IStartCopyingViewModel and StartCopyingViewModel; new [] infers Type[] from the two
            // typeof elements. A request made with the concrete class name does not pass this
            // comparison, since only the interface literal is tested here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new []
                     { 
                          typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingViewModel),typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingViewModel)
                     }
                     );
            // Five comparisons precede this fallback.
            return EmptyArray;
        }
        
        /// <summary>
        /// Three entries: one PerDependency repository followed by two container-owned Single
        /// services.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations237(Type serviceType)
        {
            // The interface is under Mobile.Domain and the implementation under
            // Mobile.Infrastructure, with the same trailing path
            // Copy.Followers.CopyingManagement.StartCopying.AccountSelector. The repository is
            // PerDependency and owned externally.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IParentAccountsPlantsRepository") 
                return CreateRegistrations(
                     typeof(Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.ParentAccountsPlantsRepository),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IParentAccountsPlantsRepository) }
                     );
            // The initialization service is Single and owned by the container, and it is exposed
            // only through ICurrentAppAutomaticInitializationService.
            if (serviceType.FullName == "Mobile.Infrastructure.Application.ICurrentAppAutomaticInitializationService") 
                return CreateRegistrations(
                     typeof(Mobile.Infrastructure.Application.CurrentAppAutomaticInitializationService),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.Infrastructure.Application.ICurrentAppAutomaticInitializationService) }
                     );
            // The implementation is in Followers.Repositories while the interface is in
            // Followers.StartCopying. The key is the interface name, so the class's location does
            // not affect matching.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStrategyProviderItemProviderFactory") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Repositories.StrategyProviderItemProviderFactory),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStrategyProviderItemProviderFactory) }
                     );
            // Three comparisons precede this fallback.
            return EmptyArray;
        }
        
        /// <summary>
        /// Four entries: one container-owned Single manager followed by three PerDependency,
        /// externally owned types.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations238(Type serviceType)
        {
            // Single, so every requester shares one cached market-depth subscription manager. The
            // spot-quote promise manager, by contrast, is PerDependency and gives each requester
            // its own.
            if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedSubscriptionManager") 
                return CreateRegistrations(
                     typeof(Common.Domain.Symbols.MarketDepth.Cached.MarketDepthCachedSubscriptionManager),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedSubscriptionManager) }
                     );
            // PredefinedSizesSource is PerDependency with external ownership, exposed only through
            // its interface.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.PredefinedSizes.IPredefinedSizesSource") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Controls.SizeControl.PredefinedSizes.PredefinedSizesSource),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Controls.SizeControl.PredefinedSizes.IPredefinedSizesSource) }
                     );
            // PerDependency like the other symbol-overview card view models, so each request
            // builds its own card.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewQuickTradeMainCardViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.SymbolOverviewQuickTradeMainCardViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewQuickTradeMainCardViewModel) }
                     );
            // The last name tested here. StrategiesFilter is PerDependency and exposed only
            // through IStrategiesFilter.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IStrategiesFilter") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.StrategiesFilter),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IStrategiesFilter) }
                     );
            // Four comparisons precede this fallback.
            return EmptyArray;
        }
        
        /// <summary>
        /// Single instances for shared services and builders, plus one PerDependency
        /// value source factory.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations239(Type serviceType)
        {
            // Example: typeof(IColorSelectionService) matches at the first comparison and gets a
            // Single, container-owned registration.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.ColorPicker.IColorSelectionService") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Services.Dialogs.ColorPicker.ColorSelectionService),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Services.Dialogs.ColorPicker.IColorSelectionService) }
                     );
            // The menu items builder also gets Single and Owned.ByContainer, and it is exposed
            // only through IMenuItemsCollectionBuilder.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.Builder.IMenuItemsCollectionBuilder") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Navigation.Builder.MenuItemsCollectionBuilder),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Navigation.Builder.IMenuItemsCollectionBuilder) }
                     );
            // GslPriceLimitValueSourceFactory is passed InstanceKind.Single and Owned.ByContainer,
            // the same arguments as the two entries before it.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.Validation.Price.IGslPriceLimitValueSourceFactory") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Controls.Protections.Validation.Price.GslPriceLimitValueSourceFactory),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Controls.Protections.Validation.Price.IGslPriceLimitValueSourceFactory) }
                     );
            // Three comparisons precede this fallback.
            return EmptyArray;
        }
        
        /// <summary>
        /// Mixes PerDependency state, view models and managers with Single factories and
        /// services.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations240(Type serviceType)
        {
            // PerDependency, unlike the cached market-depth manager, so two requesters each get
            // a separate promise manager.
            if (serviceType.FullName == "Common.Domain.Symbols.Quotes.ISpotQuoteSubscriptionPromiseManager") 
                return CreateRegistrations(
                     typeof(Common.Domain.Symbols.Quotes.SpotQuoteSubscriptionPromiseManager),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Common.Domain.Symbols.Quotes.ISpotQuoteSubscriptionPromiseManager) }
                     );
            // Tutorial states resolved through this entry are PerDependency, so each request
            // builds a new state object.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ICongratulationsOnFirstTradeTutorialState") 
                return CreateRegistrations(
                     typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.CongratulationsOnFirstTradeTutorialState),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ICongratulationsOnFirstTradeTutorialState) }
                     );
            // The units view-model factory is Single, while each view model that requests it may
            // itself be PerDependency.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.UnitsControl.IUnitsViewModelFactory") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Controls.SizeControl.UnitsControl.UnitsViewModelFactory),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Controls.SizeControl.UnitsControl.IUnitsViewModelFactory) }
                     );
            // Single and container-owned; the interface and the implementation share the
            // Orders.CreateOrder.Validation.Gsl namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.IDistanceCalculationService") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.DistanceCalculationService),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.IDistanceCalculationService) }
                     );
            // The follower performance tab view model is PerDependency and owned externally. It is
            // the last of the five names this method tests.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.IFollowerPerformanceTabViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.FollowerPerformanceTabViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.IFollowerPerformanceTabViewModel) }
                     );
            // Five comparisons precede this fallback.
            return EmptyArray;
        }
        
        /// <summary>
        /// Five entries. Two of them are keyed on a concrete class name and expose both an
        /// interface and that class.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations241(Type serviceType)
        {
            // Keyed on the concrete TimerFactory name but exposed as both
            // Core.Framework.Extension.Time.ITimerFactory and TimerFactory. This method never
            // compares against the ITimerFactory name, so a request for the interface does not
            // reach this entry through here. The interface and the class also sit in different
            // namespaces, Extension.Time and Extension.Implementation.Time.
            if (serviceType.FullName == "Core.Framework.Extension.Implementation.Time.TimerFactory") 
                return CreateRegistrations(
                     typeof(Core.Framework.Extension.Implementation.Time.TimerFactory),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Core.Framework.Extension.Time.ITimerFactory),typeof(Core.Framework.Extension.Implementation.Time.TimerFactory) }
                     );
            // The variable value source factory is a container-owned Single, with interface and
            // class in Common.Domain.ValueSources.
            if (serviceType.FullName == "Common.Domain.ValueSources.IVariableValueSourceFactory") 
                return CreateRegistrations(
                     typeof(Common.Domain.ValueSources.VariableValueSourceFactory),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Domain.ValueSources.IVariableValueSourceFactory) }
                     );
            // The limit order strategy is Single with Owned.ByContainer and is exposed only
            // through INewLimitOrderStrategy.
            if (serviceType.FullName == "Common.ViewModels.Orders.Create.Pending.Strategies.INewLimitOrderStrategy") 
                return CreateRegistrations(
                     typeof(Common.ViewModels.Orders.Create.Pending.Strategies.NewLimitOrderStrategy),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.ViewModels.Orders.Create.Pending.Strategies.INewLimitOrderStrategy) }
                     );
            // A factory registered PerDependency with Owned.Externally, where most factories in
            // these methods are Single; it still keeps the lifetime and ownership pairing.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder.INewPendingOrderTakeProfitViewModelFactory") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder.NewPendingOrderTakeProfitViewModelFactory),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder.INewPendingOrderTakeProfitViewModelFactory) }
                     );
            // Like the TimerFactory entry, this one is keyed on the concrete class and exposed as
            // both IModifyPendingOrderViewModel and ModifyPendingOrderViewModel. A request using
            // the interface name matches no literal in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new []
                     { 
                          typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IModifyPendingOrderViewModel),typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel)
                     }
                     );
            // Five comparisons precede this fallback.
            return EmptyArray;
        }
        
        /// <summary>
        /// Two Single factories; any other name falls through to the empty array.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations242(Type serviceType)
        {
            // The namespace repeats Connection twice, as Common.Connection.Connection, and the
            // literal must keep that repetition exactly or the request falls to EmptyArray.
            if (serviceType.FullName == "Common.Connection.Connection.PipelineFactories.IServerProxyLatencyMeasurePipelineFactory") 
                return CreateRegistrations(
                     typeof(Common.Connection.Connection.PipelineFactories.ServerProxyLatencyMeasurePipelineFactory),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Connection.Connection.PipelineFactories.IServerProxyLatencyMeasurePipelineFactory) }
                     );
            // The interface and implementation both live in Mobile.Domain.Drawings, and the
            // factory is Single with container ownership.
            if (serviceType.FullName == "Mobile.Domain.Drawings.IDrawingMementoFactory") 
                return CreateRegistrations(
                     typeof(Mobile.Domain.Drawings.DrawingMementoFactory),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.Domain.Drawings.IDrawingMementoFactory) }
                     );
            return EmptyArray;
        }
        
        /// <summary>
        /// Connection handlers and the HTTP service are PerDependency, while the market-depth
        /// delay provider and trend-bar manager are Single.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations243(Type serviceType)
        {
            // The delay provider sits in the same MarketDepth.Cached namespace as the subscription
            // manager registered in GetRegistrations238, and it also gets InstanceKind.Single with
            // Owned.ByContainer.
            if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.Cached.IRefreshMarketDepthDelayProvider") 
                return CreateRegistrations(
                     typeof(Common.Domain.Symbols.MarketDepth.Cached.RefreshMarketDepthDelayProvider),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Domain.Symbols.MarketDepth.Cached.IRefreshMarketDepthDelayProvider) }
                     );
            // Outbound handler keyed on its own interface name. Its literal differs from the
            // inbound one below in word order and namespace, so the two names are easy to swap by
            // mistake when either is edited.
            if (serviceType.FullName == "Common.Connection.Handlers.Outbound.IProtoToProtoMessageHandler") 
                return CreateRegistrations(
                     typeof(Common.Connection.Handlers.Outbound.ProtoToProtoMessageHandler),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Common.Connection.Handlers.Outbound.IProtoToProtoMessageHandler) }
                     );
            // Likewise PerDependency for the inbound direction, matching its outbound
            // counterpart's lifetime and ownership.
            if (serviceType.FullName == "Common.Connection.Handlers.Inbound.IProtoMessageToProtoHandler") 
                return CreateRegistrations(
                     typeof(Common.Connection.Handlers.Inbound.ProtoMessageToProtoHandler),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Common.Connection.Handlers.Inbound.IProtoMessageToProtoHandler) }
                     );
            // The contract is in Common.Connection.Http and the implementation in
            // Common.Infrastructure.Http. It is PerDependency, so each requester gets its
            // own service instance.
            if (serviceType.FullName == "Common.Connection.Http.IHttpGetRequestService") 
                return CreateRegistrations(
                     typeof(Common.Infrastructure.Http.HttpGetRequestService),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Common.Connection.Http.IHttpGetRequestService) }
                     );
            // The live trend bar subscription manager is Single and container-owned, the last of
            // the five names tested here.
            if (serviceType.FullName == "Common.Infrastructure.Server.Trendbars.ILiveTrendBarSubscriptionManager") 
                return CreateRegistrations(
                     typeof(Common.Infrastructure.Server.Trendbars.LiveTrendBarSubscriptionManager),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Infrastructure.Server.Trendbars.ILiveTrendBarSubscriptionManager) }
                     );
            // Five comparisons precede this fallback.
            return EmptyArray;
        }
        
        /// <summary>
        /// All but the last entry are Single; the status message view model is PerDependency.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations244(Type serviceType)
        {
            // Example: a request for IResponsePublisherPerformanceMonitor matches at the first of
            // five comparisons and returns a Single, container-owned registration.
            if (serviceType.FullName == "Common.Infrastructure.Connection.IResponsePublisherPerformanceMonitor") 
                return CreateRegistrations(
                     typeof(Common.Infrastructure.Connection.ResponsePublisherPerformanceMonitor),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Infrastructure.Connection.IResponsePublisherPerformanceMonitor) }
                     );
            // The analytics channel translator keeps its interface and class in the same
            // Identification namespace, registered Single and owned by the container.
            if (serviceType.FullName == "Common.Infrastructure.Analytic.Monitors.Identification.IAnalyticsAuthenticationChannelTranslator") 
                return CreateRegistrations(
                     typeof(Common.Infrastructure.Analytic.Monitors.Identification.AnalyticsAuthenticationChannelTranslator),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Infrastructure.Analytic.Monitors.Identification.IAnalyticsAuthenticationChannelTranslator) }
                     );
            // The interface is in Common.Connection.Connection.Channel and the implementation in
            // Common.Infrastructure.Connection.Channel. Only the first path appears in the
            // literal.
            if (serviceType.FullName == "Common.Connection.Connection.Channel.INetworkChannelFactory") 
                return CreateRegistrations(
                     typeof(Common.Infrastructure.Connection.Channel.NetworkChannelFactory),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Connection.Connection.Channel.INetworkChannelFactory) }
                     );
            // The text provider for the trade-buttons tutorial state is Single, unlike the
            // PerDependency tutorial state registered elsewhere in these methods.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.ITextForTradeButtonsTutorialStateProvider") 
                return CreateRegistrations(
                     typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons.TextForTradeButtonsTutorialStateProvider),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.ITextForTradeButtonsTutorialStateProvider) }
                     );
            // The only PerDependency entry in this method, exposed solely through
            // ISymbolStatusMessageForSymbolOverviewViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolStatusMessageForSymbolOverviewViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolStatusMessageForSymbolOverviewViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolStatusMessageForSymbolOverviewViewModel) }
                     );
            // Five comparisons precede this fallback.
            return EmptyArray;
        }
        
        /// <summary>
        /// Four entries. The first two are container-owned Singles for Common.Infrastructure
        /// contracts, and the last two are PerDependency, with the final one keyed on a concrete
        /// class.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations245(Type serviceType)
        {
            // The partner deal translator is Single with Owned.ByContainer, with interface and
            // class both in Partners.History.
            if (serviceType.FullName == "Common.Infrastructure.Server.Partners.History.IPartnerDealTranslator") 
                return CreateRegistrations(
                     typeof(Common.Infrastructure.Server.Partners.History.PartnerDealTranslator),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Infrastructure.Server.Partners.History.IPartnerDealTranslator) }
                     );
            // Counterpart to the demo-account logger strategy in GetRegistrations234: the
            // interface is in the same namespace, the implementation is in
            // Mobile.Infrastructure.Account, and the Single, container-owned arguments match.
            if (serviceType.FullName == "Common.Infrastructure.Connection.CreateAccount.ICreateLiveAccountLoggerStrategy") 
                return CreateRegistrations(
                     typeof(Mobile.Infrastructure.Account.CreateLiveAccountLoggerStrategy),
                     InstanceKind.Single,
                     Owned.ByContainer,
                     new Type[] { typeof(Common.Infrastructure.Connection.CreateAccount.ICreateLiveAccountLoggerStrategy) }
                     );
            // The drawing interaction strategy is PerDependency and owned externally, exposed only
            // through IUniversalDrawingInteractionStrategy.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Interaction.IUniversalDrawingInteractionStrategy") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Chart.Panels.Drawings.Interaction.UniversalDrawingInteractionStrategy),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new Type[] { typeof(Mobile.ViewModels.Chart.Panels.Drawings.Interaction.IUniversalDrawingInteractionStrategy) }
                     );
            // Keyed on the concrete EditWatchlistViewModel name and exposed as both
            // IEditWatchlistViewModel and the class, the same shape as the
            // ModifyPendingOrderViewModel entry in GetRegistrations241.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel") 
                return CreateRegistrations(
                     typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel),
                     InstanceKind.PerDependency,
                     Owned.Externally,
                     new []
                     { 
                          typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.IEditWatchlistViewModel),typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel)
                     }
                     );
            // Four comparisons precede this fallback.
            return EmptyArray;
        }
    }
}
