/*
 * Maps a requested service type to registration data by comparing the type's FullName with fixed
 * strings. Each GetRegistrationsN method is a static lookup with no shared state. It walks its if
 * statements from top to bottom and returns the result of CreateRegistrations for the first
 * literal that equals serviceType.FullName, or EmptyArray when none does. A matching entry passes
 * four values to CreateRegistrations: the implementation type, its instance kind, its ownership,
 * and the array of service types the component is exposed as. The methods belong to the partial
 * CompileTimeRegistrations class, which implements ICompileTimeRegistrations.
 */
namespace Mobile.Infrastructure.Container
{
    // Type registrations

    public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
    {
        /// <summary>
        /// Matching uses C# string equality on FullName, which is ordinal and case-sensitive. A
        /// type therefore matches only if its namespace and name are spelled exactly as in the
        /// literal. The assembly is not part of a non-generic FullName. A null serviceType throws
        /// NullReferenceException at the first comparison, before any entry is tried.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations107(System.Type serviceType)
        {
            // Throughout these methods, PerDependency entries use Owned.Externally, while Single
            // and PerLifetimeScope entries use Owned.ByContainer. When an entry's instance kind is
            // changed, its ownership value is changed with it to keep this pairing.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Trade.SymbolTradeViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Symbols.Trade.ISymbolTradeViewModel) });
            // Example: a request for IChatMessageAttachmentViewModel fails the first test, matches
            // this one and returns the result of CreateRegistrations for
            // ChatMessageAttachmentViewModel as PerDependency. Any other type falls through to
            // EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatMessageAttachmentViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.ChatMessageAttachmentViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.IChatMessageAttachmentViewModel) });
            // Reached whenever no literal above equals FullName. A null FullName, which .NET gives
            // for a generic type parameter, compares unequal to every literal and also ends here.
            return EmptyArray;
        }

        /// <summary>
        /// Holds eight entries mixing the Single, PerDependency and PerLifetimeScope kinds. Two of
        /// them key on closed generic types, whose FullName spells out each type argument together
        /// with its assembly identity.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations108(System.Type serviceType)
        {
            // The key is in Common.Domain while UserTimeService comes from Common.Infrastructure.
            // The implementation's namespace plays no part in matching; only the requested
            // interface's FullName does.
            if (serviceType.FullName == "Common.Domain.Time.IUserTimeService") return CreateRegistrations(typeof(Common.Infrastructure.Services.UserTimeService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Domain.Time.IUserTimeService) });
            // For a closed generic, FullName is the open name with its backtick arity, followed by
            // the assembly-qualified argument in double brackets. Example:
            // IChunkyItemsSourceSource<IntroducedTrader> yields exactly this string and resolves
            // to IntroducedTradersItemSource. The open IChunkyItemsSourceSource<> has no bracketed
            // argument in its FullName and never matches. Renaming the argument type or its
            // assembly changes the string and breaks the match.
            if (serviceType.FullName == "Common.Infrastructure.Server.Partners.IChunkyItemsSourceSource`1[[Common.Domain.Partner.IntroducedTrader, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]") return CreateRegistrations(typeof(Common.Infrastructure.Server.Partners.IntroducedTraders.IntroducedTradersItemSource), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Common.Infrastructure.Server.Partners.IChunkyItemsSourceSource<Common.Domain.Partner.IntroducedTrader>) });
            // This key uses the same open interface as the entry above, closed over PartnerDeal
            // instead. The type argument is part of FullName, so the two keys differ and map to
            // different implementations, here PartnerDealSource.
            if (serviceType.FullName == "Common.Infrastructure.Server.Partners.IChunkyItemsSourceSource`1[[Common.Domain.Partner.PartnerDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]") return CreateRegistrations(typeof(Common.Infrastructure.Server.Partners.History.PartnerDealSource), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Common.Infrastructure.Server.Partners.IChunkyItemsSourceSource<Common.Domain.Partner.PartnerDeal>) });
            if (serviceType.FullName == "Mobile.Domain.Tutorial.IHasLiveAccountValueSource") return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.HasLiveAccountValueSource), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.Domain.Tutorial.IHasLiveAccountValueSource) });
            // The key is an interface from Core.Framework, while the implementation,
            // MobilePropertyChangedRaiseStrategy, comes from Mobile.Infrastructure. A lookup of
            // the framework-level strategy through this method therefore yields the mobile class.
            if (serviceType.FullName == "Core.Framework.Extension.NotifyPropertyChanged.INotifyPropertyChangedRaiseStrategy") return CreateRegistrations(typeof(Mobile.Infrastructure.PropertyChanged.MobilePropertyChangedRaiseStrategy), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Core.Framework.Extension.NotifyPropertyChanged.INotifyPropertyChangedRaiseStrategy) });
            // The exposed array lists both IChartOptionsPageViewModel and the concrete
            // ChartOptionsPageViewModel. Only the interface's name is tested, so a request for the
            // concrete class does not match this line.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartOptionsPageViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartOptionsPageViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Chart.Options.IChartOptionsPageViewModel), typeof(Mobile.ViewModels.Chart.Options.ChartOptionsPageViewModel) });
            // PerLifetimeScope is paired with Owned.ByContainer, the same ownership as Single
            // entries, while its instance kind differs.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderSelectedTabProvider") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderSelectedTabProvider), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderSelectedTabProvider) });
            // The key is the concrete CopyAppViewModel itself, so the implementation and the sole
            // exposed type are the same class. A request for any interface it implements does not
            // match this line.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.CopyAppViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.CopyAppViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.CopyAppViewModel) });
            // Reached for every other type, including the implementation classes named above,
            // since only keys are compared.
            return EmptyArray;
        }

        /// <summary>
        /// This method follows the same matching rules. Both entries are Single with
        /// Owned.ByContainer.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations109(System.Type serviceType)
        {
            // The implementation is given explicitly by typeof, so nothing depends on it sharing a
            // namespace and name with the key apart from the leading I.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Interaction.IDefaultChartDrawingLocationControllerFactory") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.Interaction.DefaultChartDrawingLocationControllerFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Chart.Panels.Drawings.Interaction.IDefaultChartDrawingLocationControllerFactory) });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines.IThreePointsLineInteractionStrategy") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines.ThreePointsLineInteractionStrategy), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines.IThreePointsLineInteractionStrategy) });
            return EmptyArray;
        }

        /// <summary>
        /// The key strings name the requested type, never the implementation. Moving an
        /// implementation to another namespace needs only its typeof updated, because typeof
        /// follows a rename. A renamed interface also needs its literal edited by hand, or lookups
        /// for it fall through to EmptyArray.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations110(System.Type serviceType)
        {
            // This entry exposes both IIntTickProvider and the concrete IntTickProvider, but only
            // the interface string is tested here.
            if (serviceType.FullName == "Core.Framework.Extension.Time.Ticks.IIntTickProvider") return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Time.Tics.IntTickProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Core.Framework.Extension.Time.Ticks.IIntTickProvider), typeof(Core.Framework.Extension.Implementation.Time.Tics.IntTickProvider) });
            // CreateLiveAccountMessages lives in a deeper TradingAccountsWindow namespace than its
            // key ICreateLiveAccountMessages. Only the key's FullName matters for the match.
            if (serviceType.FullName == "Common.ViewModels.Login.ICreateLiveAccountMessages") return CreateRegistrations(typeof(Common.ViewModels.Login.TradingAccountsWindow.Pages.CreateAccount.CreateLiveAccountMessages), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.ViewModels.Login.ICreateLiveAccountMessages) });
            if (serviceType.FullName == "Common.Infrastructure.Server.GuiSettings.IGuiSettingsFormatterWithValidation") return CreateRegistrations(typeof(Common.Infrastructure.Server.GuiSettings.GuiSettingsFormatterWithValidation), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Infrastructure.Server.GuiSettings.IGuiSettingsFormatterWithValidation) });
            // PushParser uses the PerDependency and Owned.Externally pairing that the view model
            // entries here use, although it is not a view model.
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.Notifications.IPushParser") return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.PushParser), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.IPushParser) });
            // This is a concrete self-registration: the literal is the class name, so the lookup
            // succeeds only when CreateDemoAccountViewModel itself is requested.
            if (serviceType.FullName == "Mobile.ViewModels.Login.Demo.CreateDemoAccountViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Login.Demo.CreateDemoAccountViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Login.Demo.CreateDemoAccountViewModel) });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.IUpdateMainThreadDrawingService") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.UpdateMainThreadDrawingService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.IUpdateMainThreadDrawingService) });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartSymbolTradeSheetViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartSymbolTradeSheetViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartSymbolTradeSheetViewModel) });
            // CreateNewAlertContentViewModel is registered PerLifetimeScope with
            // Owned.ByContainer, unlike the other view models in this method, which are
            // PerDependency with Owned.Externally.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertContentViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.CreateNewAlertContentViewModel), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertContentViewModel) });
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.IStrategyProviderDescriptionTabViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.StrategyProviderDescriptionTabViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.IStrategyProviderDescriptionTabViewModel) });
            // Also reached when serviceType is an open generic or a generic parameter, since no
            // literal in this method is generic.
            return EmptyArray;
        }

        /// <summary>
        /// This method follows the same matching rules. Every entry here is Single with
        /// Owned.ByContainer.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations111(System.Type serviceType)
        {
            // The keys here mix the Common and Mobile namespaces, and the lookup treats types from
            // both alike.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.BestProxy.Json.IProxyCloudConfigurationParser") return CreateRegistrations(typeof(Common.Infrastructure.Connection.Connections.BestProxy.Json.ProxyCloudConfigurationParser), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Infrastructure.Connection.Connections.BestProxy.Json.IProxyCloudConfigurationParser) });
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Token.Sender.IPushTokenSender") return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Token.Sender.PushTokenSender), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.Infrastructure.Pushes.Token.Sender.IPushTokenSender) });
            // The key interface is in Mobile.Domain and the implementation is in
            // Mobile.Infrastructure under the same sub-path. Callers must request the domain-side
            // name.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IParentAccountsRepository") return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.ParentAccountsRepository), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IParentAccountsRepository) });
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range.IColorRangeCalculator") return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range.ColorRangeCalculator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range.IColorRangeCalculator) });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.IMainThreadChartSettingsServiceFromUIThreadAccessor") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Settings.MainThreadChartSettingsServiceFromUIThreadAccessor), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Chart.Settings.IMainThreadChartSettingsServiceFromUIThreadAccessor) });
            return EmptyArray;
        }

        /// <summary>
        /// Holds seven entries, including a two-argument closed generic key whose literal carries
        /// both type arguments with their assembly identities.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations112(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Symbols.Distances.IDistanceFactory") return CreateRegistrations(typeof(Common.Domain.Symbols.Distances.DistanceFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Domain.Symbols.Distances.IDistanceFactory) });
            // This entry is keyed on the concrete BuySellViewModel, yet its exposed array adds
            // IBuySellViewModel. A request for IBuySellViewModel is not matched by this line.
            if (serviceType.FullName == "Common.ViewModels.TradeWatch.Deals.BuySellViewModel") return CreateRegistrations(typeof(Common.ViewModels.TradeWatch.Deals.BuySellViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Common.ViewModels.TradeWatch.Deals.BuySellViewModel), typeof(Common.ViewModels.TradeWatch.Deals.IBuySellViewModel) });
            // For a two-argument generic, the bracketed list holds one assembly-qualified entry
            // per argument in declaration order: ProtoSymbolCategory, then ISymbolCategory.
            // Swapping them gives a different FullName. This single key leads to
            // SymbolCategoryTranslator, exposed under five service types:
            // ISymbolCategoryTranslator and four generic translator interfaces closed over the
            // same pair. None of the other four is tested here.
            if (serviceType.FullName == "Common.Infrastructure.IDomainToProtoTranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Symbols.ISymbolCategory, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]") return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.SymbolCategoryTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Infrastructure.Server.Translators.ISymbolCategoryTranslator), typeof(Common.Infrastructure.Server.Translators.IProtoDomainTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>), typeof(Common.Infrastructure.IDomainToProtoTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>), typeof(Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>), typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>) });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartOptionViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartOptionViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Chart.Options.IChartOptionViewModel) });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorFilter") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IndicatorFilter), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorFilter) });
            // This factory is PerDependency with Owned.Externally, while other factories in these
            // methods are Single. The kind follows each entry's own arguments, not the fact that
            // the type is a factory.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.ISymbolStopLossViewModelValidatorFactory") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.SymbolStopLossViewModelValidatorFactory), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.ISymbolStopLossViewModelValidatorFactory) });
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IFollowersEmailStatementsToolbarItemViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.FollowersEmailStatementsToolbarItemViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IFollowersEmailStatementsToolbarItemViewModel) });
            // Reached for any type not named by the seven literals above, including
            // IBuySellViewModel and the translator interfaces listed only in arrays.
            return EmptyArray;
        }

        /// <summary>
        /// Holds eight entries. One exposes a component under two interfaces, and one exposes a
        /// concrete class alongside its interface.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations113(System.Type serviceType)
        {
            // The key is ISymbolNameChangedProvider, but the implementation is SymbolRepository
            // and the array also lists ISymbolRepository. Example: requesting
            // ISymbolNameChangedProvider matches here. Requesting ISymbolRepository matches no
            // line of this method and returns EmptyArray.
            if (serviceType.FullName == "Common.Domain.Symbols.ISymbolNameChangedProvider") return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Symbols.SymbolRepository), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Domain.Symbols.ISymbolRepository), typeof(Common.Domain.Symbols.ISymbolNameChangedProvider) });
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Positions.IAlgoPositionProtectionWrapper") return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Positions.AlgoPositionProtectionWrapper), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Common.Infrastructure.Server.Repositories.Positions.IAlgoPositionProtectionWrapper) });
            if (serviceType.FullName == "Mobile.ViewModels.Targets.Trade.ITargetProtectionValueSourceFactory") return CreateRegistrations(typeof(Mobile.ViewModels.Targets.Trade.TargetProtectionValueSourceFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Targets.Trade.ITargetProtectionValueSourceFactory) });
            if (serviceType.FullName == "Mobile.ViewModels.Commands.IMobileRelayCommandFactory") return CreateRegistrations(typeof(Mobile.ViewModels.Commands.MobileRelayCommandFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Commands.IMobileRelayCommandFactory) });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IUIThreadPositionMinMaxProvider") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.UIThreadPositionMinMaxProvider), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Chart.Services.IUIThreadPositionMinMaxProvider) });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.IPriceMagneticAreaCalculationService") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.PriceMagneticAreaCalculationService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.IPriceMagneticAreaCalculationService) });
            // UISizeValueContextService is the only PerLifetimeScope entry in this method and
            // follows the same Owned.ByContainer pairing.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.IUISizeValueContextService") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.UISizeValueContextService), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.IUISizeValueContextService) });
            // This entry is keyed on the concrete class, with IWhiteLabelFilteredAccountRepository
            // listed first in the exposed array and the class second. A request naming the
            // interface alone does not match this line.
            if (serviceType.FullName == "Common.Domain.Repositories.Account.WhiteLabelFilteredAccountRepository") return CreateRegistrations(typeof(Common.Domain.Repositories.Account.WhiteLabelFilteredAccountRepository), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Domain.Repositories.Account.IWhiteLabelFilteredAccountRepository), typeof(Common.Domain.Repositories.Account.WhiteLabelFilteredAccountRepository) });
            return EmptyArray;
        }

        /// <summary>
        /// Holds four Single entries. One of them exposes a component under both a generic and a
        /// non-generic translator interface.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations114(System.Type serviceType)
        {
            // This entry is keyed on the non-generic IProtoDealToDealTranslator. The array also
            // exposes IAsyncMultiTranslator<ProtoDeal, IDeal>, whose FullName is not tested here,
            // so requesting that generic interface does not match this line.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IProtoDealToDealTranslator") return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.DealTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Infrastructure.Server.Translators.IAsyncMultiTranslator<Core.Connection.Protobuf.Server.Common.ProtoDeal, Common.Domain.Deals.IDeal>), typeof(Common.Infrastructure.Server.Translators.IProtoDealToDealTranslator) });
            // The key interface is in Common.Domain.EconomicCalendar, while the implementation is
            // Mobile.Infrastructure.News.MainNewsInfoProvider. Only the key string links them.
            if (serviceType.FullName == "Common.Domain.EconomicCalendar.IMainNewsInfoProvider") return CreateRegistrations(typeof(Mobile.Infrastructure.News.MainNewsInfoProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Domain.EconomicCalendar.IMainNewsInfoProvider) });
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.ValueSources.IAuthenticationViewModelShownValueSource") return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.ValueSources.AuthenticationViewModelShownValueSource), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.Infrastructure.Connection.ValueSources.IAuthenticationViewModelShownValueSource) });
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Copy.ICopyConnectionSupervisor") return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Copy.CopyConnectionSupervisor), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.Infrastructure.Connection.Copy.ICopyConnectionSupervisor) });
            return EmptyArray;
        }

        /// <summary>
        /// Holds eight entries mixing PerDependency and Single. The comparisons are independent, so
        /// an entry can be added or removed without affecting the others as long as its literal
        /// stays distinct from the rest.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations115(System.Type serviceType)
        {
            // Key and implementation share the namespace Common.Domain.Symbols.Quotes and differ
            // only by the leading I. The match still relies solely on the literal.
            if (serviceType.FullName == "Common.Domain.Symbols.Quotes.ISubscriptionContextIdProvider") return CreateRegistrations(typeof(Common.Domain.Symbols.Quotes.SubscriptionContextIdProvider), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Common.Domain.Symbols.Quotes.ISubscriptionContextIdProvider) });
            if (serviceType.FullName == "Common.ViewModels.FluidOnBoarding.IAccountBalanceStateValueSource") return CreateRegistrations(typeof(Common.ViewModels.FluidOnBoarding.AccountBalanceStateValueSource), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Common.ViewModels.FluidOnBoarding.IAccountBalanceStateValueSource) });
            if (serviceType.FullName == "Common.Domain.Analytic.IAnalyticService") return CreateRegistrations(typeof(Common.Infrastructure.Analytic.AnalyticService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Domain.Analytic.IAnalyticService) });
            // The literal must reproduce the full nested namespace ending in AutoCreateAccount
            // exactly, including letter case, or the request falls through to EmptyArray.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.ICreateDemoAndLiveAuthenticateLivePromise") return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.CreateDemoAndLiveAuthenticateLivePromise), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.ICreateDemoAndLiveAuthenticateLivePromise) });
            if (serviceType.FullName == "Mobile.Domain.Watchlist.IWatchlistSymbolWrapperFactory") return CreateRegistrations(typeof(Mobile.Domain.Watchlist.WatchlistSymbolWrapperFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.Domain.Watchlist.IWatchlistSymbolWrapperFactory) });
            if (serviceType.FullName == "Mobile.AlgoModel.IExchangeRateProvider") return CreateRegistrations(typeof(Mobile.AlgoModel.ExchangeRateProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.AlgoModel.IExchangeRateProvider) });
            // As with other view model entries that list their concrete class,
            // RemoveFundsViewModel is exposed under both its interface and its class. Only the
            // interface name is tested.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.IRemoveFundsViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.RemoveFundsViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.IRemoveFundsViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.RemoveFundsViewModel) });
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.ILastChatAttachmentService") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.LastChatAttachmentService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.ILastChatAttachmentService) });
            return EmptyArray;
        }

        /// <summary>
        /// Holds three entries and ends, like the other methods, by returning EmptyArray when
        /// nothing matches.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations116(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.RenkoBars.IRenkoBarAggregatorFactory") return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.RenkoBars.RenkoBarAggregatorFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Common.Infrastructure.Server.ChartSource.RenkoBars.IRenkoBarAggregatorFactory) });
            // SymbolQuickTradeViewModel is PerDependency with Owned.Externally, while both
            // neighbouring entries here are Single with Owned.ByContainer.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.QuickTrade.ISymbolQuickTradeViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Trade.QuickTrade.SymbolQuickTradeViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] { typeof(Mobile.ViewModels.Symbols.Trade.QuickTrade.ISymbolQuickTradeViewModel) });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci.IFibonacciRetracementInteractionStrategy") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci.FibonacciRetracementInteractionStrategy), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] { typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci.IFibonacciRetracementInteractionStrategy) });
            // Reached for any other type, including RenkoBarAggregatorFactory and the other
            // implementation classes above, since none of them is used as a key in this method.
            return EmptyArray;
        }
    }
}
