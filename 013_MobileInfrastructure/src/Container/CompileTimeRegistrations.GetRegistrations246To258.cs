/*
 * Maps a requested service type to ready-made container registrations by comparing the type's
 * FullName against fixed strings, one group of names per GetRegistrationsNNN method. Each method
 * tests its names in turn and, on an equal string, returns what CreateRegistrations builds from
 * four arguments: the implementation type, an InstanceKind, an Owned value and the array of types
 * the registration is exposed under. When no name matches, the method returns the shared
 * EmptyArray field. The methods hold no state and call nothing but CreateRegistrations, so they
 * can be called in any order and any number of times. Lookup keys are mostly interface names, but
 * a few are class names, and some exposed lists hold more types than the one requested.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Tests six names. The comparisons use string ==, which is ordinal and case-sensitive, so
        /// a name in other casing or an assembly-qualified name falls through to EmptyArray. A null
        /// serviceType throws NullReferenceException at the first FullName read. A FullName of
        /// null, as for a generic type parameter, fails every test and also yields EmptyArray. No
        /// two literals in this method are equal, so at most one test can match and their order
        /// does not change the result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations246 (Type serviceType)
        {
            // The requested interface is the sole exposed type, so this registration answers to
            // just that one name.
            if (serviceType.FullName == "Common.Infrastructure.Symbols.IGslScheduleTranslator")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Symbols.GslScheduleTranslator), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Symbols.IGslScheduleTranslator) });

            // The exposed list holds the interface and the class, but only the interface string is
            // tested here. A request for PartnerHistoryTabViewModel by its class name therefore
            // gets EmptyArray from this method.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.History.IPartnerHistoryTabViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerHistoryTabViewModel), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.History.IPartnerHistoryTabViewModel), typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerHistoryTabViewModel) });

            // Every entry in this file pairs Single with Owned.ByContainer and PerDependency
            // with Owned.Externally. Changing one argument without the other gives a combination
            // no other entry here uses.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IFundsManagementActionCalculator")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Navigation.FundsManagementActionCalculator), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Navigation.IFundsManagementActionCalculator) });

            // A factory registered Single, like the translator and calculator above it in this
            // method.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IOrderEntryPriceViewModelFactory")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.OrderEntryPriceViewModelFactory), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Chart.Trades.IOrderEntryPriceViewModelFactory) });

            // A PerDependency view model exposed under its interface alone, so its class name is
            // not a key anywhere in this file.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderExpiryViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.ModifyOrderExpiryViewModel), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderExpiryViewModel) });

            // Registered PerDependency. RestartCopyingMenuItemViewModel in GetRegistrations255
            // uses the same lifetime.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.IRestartCopyingCommand")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.RestartCopyingCommand), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.IRestartCopyingCommand) });

            // Reached when none of the six names matched. The shared EmptyArray field is returned
            // rather than a new array, so a miss allocates nothing here.
            return EmptyArray;
        }

        /// <summary>
        /// Tests three names, all registered Single and owned by the container.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations247 (Type serviceType)
        {
            if (serviceType.FullName == "Mobile.AlgoModel.DataManager.ISingleDataSeriesSynchronizationServiceFactory")
                return CreateRegistrations(typeof(global::Mobile.AlgoModel.DataManager.SingleDataSeriesSynchronizationServiceFactory), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.AlgoModel.DataManager.ISingleDataSeriesSynchronizationServiceFactory) });

            // The interface sits in Mobile.Domain.Copy.StrategyProviders.Roi and the
            // implementation in Mobile.Infrastructure.Copy.StrategyProviders.Rois. The key is the
            // interface's name, so moving or renaming the implementation leaves this test
            // unchanged, but the typeof reference must follow.
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.Roi.IStrategyProviderTimeWeightedRoiRequestService")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.StrategyProviders.Rois.StrategyProviderTimeWeightedRoiRequestService), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.Domain.Copy.StrategyProviders.Roi.IStrategyProviderTimeWeightedRoiRequestService) });

            // Exposed only as INewsNavigationService, so a request by the class name
            // NewsNavigationService gets EmptyArray from this method.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.INewsNavigationService")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Navigation.NewsNavigationService), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Navigation.INewsNavigationService) });

            return EmptyArray;
        }

        /// <summary>
        /// Tests two names: an app-wide translator and a tutorial state.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations248 (Type serviceType)
        {
            // Implementation and interface share the
            // Common.Infrastructure.Server.ProfileManagement.Translation namespace. The string
            // must match that full namespace exactly.
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.ILevelOfEducationTranslator")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.ProfileManagement.Translation.LevelOfEducationTranslator), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.ProfileManagement.Translation.ILevelOfEducationTranslator) });

            // A tutorial state is PerDependency, unlike the app-wide translators and
            // factories around it. Each consumer gets its own instance.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFinishedTutorialState")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.FinishedTutorialState), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFinishedTutorialState) });

            return EmptyArray;
        }

        /// <summary>
        /// Tests seven names, the most in this file except GetRegistrations251. All are Single
        /// except PartnerCenterViewModel.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations249 (Type serviceType)
        {
            // Factory exposed under its interface alone, registered Single.
            if (serviceType.FullName == "Common.Domain.Repositories.Collections.Dictionary.IRepositoryDomainObjectsDictionaryFactory")
                return CreateRegistrations(typeof(global::Common.Domain.Repositories.Collections.Dictionary.RepositoryDomainObjectsDictionaryFactory), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Domain.Repositories.Collections.Dictionary.IRepositoryDomainObjectsDictionaryFactory) });

            // The interface lives in Common.ViewModels while the surrounding keys in this method
            // come from Common.Domain and Mobile namespaces. The grouping does not depend on
            // namespace.
            if (serviceType.FullName == "Common.ViewModels.Charts.Targets.ILevelViewModelCollectionFactory")
                return CreateRegistrations(typeof(global::Common.ViewModels.Charts.Targets.LevelViewModelCollectionFactory), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.ViewModels.Charts.Targets.ILevelViewModelCollectionFactory) });

            // Registered Single despite the WithoutLifetimeScope suffix. The suffix is part of
            // both the key string and the type names and must stay identical in all three places.
            if (serviceType.FullName == "Mobile.Domain.Context.ISymbolContextFactoryWithoutLifetimeScope")
                return CreateRegistrations(typeof(global::Mobile.Domain.Context.SymbolContextFactoryWithoutLifetimeScope), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.Domain.Context.ISymbolContextFactoryWithoutLifetimeScope) });

            // Single and container-owned, so requests for this interface share one registration
            // rather than one per consumer.
            if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProviderStateEventsObserver")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.StrategyProviderStateEventsObserver), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProviderStateEventsObserver) });

            // Keyed by ICopyCommunicator, which is second in the exposed list, while
            // ICopyConnectionManager comes first. Example:
            // typeof(Mobile.Domain.Copy.ICopyCommunicator) matches and returns the
            // CopyConnectionManager registration with both types. typeof(ICopyConnectionManager)
            // matches no string here and gets EmptyArray from this method.
            if (serviceType.FullName == "Mobile.Domain.Copy.ICopyCommunicator")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.Copy.CopyConnectionManager), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.Infrastructure.Connection.Copy.ICopyConnectionManager), typeof(global::Mobile.Domain.Copy.ICopyCommunicator) });

            // Key and implementation are the same concrete class, with no interface in the exposed
            // list, so the class name is the one way this test can match.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerCenterViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerCenterViewModel), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerCenterViewModel) });

            // Drawing calculator registered Single under its interface.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.IRectangleMarkersCalculator")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.RectangleMarkersCalculator), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.IRectangleMarkersCalculator) });

            // No match among the seven names.
            return EmptyArray;
        }

        /// <summary>
        /// Tests two names: a quote translator registered Single and a tutorial state registered
        /// PerDependency.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations250 (Type serviceType)
        {
            // Its key contains Proto, as in ProtoSpotEvent. The string must keep that exact casing
            // for the ordinal comparison to succeed.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.Quotes.IProtoSpotEventToSpotQuoteTranslator")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Symbol.Quotes.ProtoSpotEventToSpotQuoteTranslator), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Symbol.Quotes.IProtoSpotEventToSpotQuoteTranslator) });

            // Same lifetime and ownership as the other tutorial states in GetRegistrations248 and
            // GetRegistrations258.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IEndOfTutorialTutorialState")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.EndOfTutorialTutorialState), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IEndOfTutorialTutorialState) });

            return EmptyArray;
        }

        /// <summary>
        /// Tests eight names, the largest group in this file. Three are PerDependency and five are
        /// Single.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations251 (Type serviceType)
        {
            // Created per dependency and exposed both as its own interface and as
            // IMarketDepthItemsSource. A lookup by the IMarketDepthItemsSource name does not match in
            // this method.
            if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedModel")
                return CreateRegistrations(typeof(global::Common.Domain.Symbols.MarketDepth.Cached.MarketDepthCachedModel), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Common.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedModel), typeof(global::Common.Domain.Symbols.MarketDepth.IMarketDepthItemsSource) });

            // Repository registered Single and owned by the container.
            if (serviceType.FullName == "Common.Domain.Repositories.FundsManagement.IBankDetailsRepository")
                return CreateRegistrations(typeof(global::Common.Domain.Repositories.FundsManagement.BankDetailsRepository), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Domain.Repositories.FundsManagement.IBankDetailsRepository) });

            // The long key must match the full interface name letter for letter. A typo here makes
            // the lookup return EmptyArray without error.
            if (serviceType.FullName == "Common.Domain.ProfileManagement.IKycProfileManagementAppropriatenessPassValueSource")
                return CreateRegistrations(typeof(global::Common.Domain.ProfileManagement.KycProfileManagementAppropriatenessPassValueSource), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Domain.ProfileManagement.IKycProfileManagementAppropriatenessPassValueSource) });

            // Single provider exposed under its interface.
            if (serviceType.FullName == "Common.Domain.Bonuses.IRealizedBonusProvider")
                return CreateRegistrations(typeof(global::Common.Domain.Bonuses.RealizedBonusProvider), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Domain.Bonuses.IRealizedBonusProvider) });

            // The interface is in Common.Domain.Repositories.Account and the implementation in
            // Common.Infrastructure.Server.Connection.CId. The key follows the interface, not the
            // implementation.
            if (serviceType.FullName == "Common.Domain.Repositories.Account.ICIdTraderAccountEditService")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.CIdTraderAccountEditService), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Domain.Repositories.Account.ICIdTraderAccountEditService) });

            // A concrete class registered under its own name, PerDependency, with no interface
            // in its exposed list.
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.Ticks.TicksSourceOrigin")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.ChartSource.Ticks.TicksSourceOrigin), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Common.Infrastructure.Server.ChartSource.Ticks.TicksSourceOrigin) });

            // Tutorial state registered PerDependency and owned externally.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IActivateAccountAndTopUpTutorialState")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ActivateAccountAndTopUpTutorialState), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IActivateAccountAndTopUpTutorialState) });

            // Created per dependency. The quick-trade variant below is registered app-wide, so these
            // two validators have different lifetimes despite the similar names.
            if (serviceType.FullName == "Mobile.ViewModels.Validation.Protection.IStopLossPipsRangeValidator")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Validation.Protection.StopLossPipsRangeValidator), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Validation.Protection.IStopLossPipsRangeValidator) });

            // Returned when none of the eight names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Tests six names: four Single, and two PerDependency entries for an upload-documents
        /// factory and a boundary provider.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations252 (Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IRelevantEducationQuestionTranslator")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.ProfileManagement.Translation.RelevantEducationQuestionTranslator), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.ProfileManagement.Translation.IRelevantEducationQuestionTranslator) });

            // A Common.Domain interface served by an implementation from
            // Mobile.Infrastructure.FileManagement.
            if (serviceType.FullName == "Common.Domain.Application.IDealsCacheFolderPathService")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.FileManagement.DealsCacheFolderPathService), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Domain.Application.IDealsCacheFolderPathService) });

            // Interface in Mobile.Domain.Copy.Conversions, implementation in
            // Mobile.Infrastructure.Copy.Conversions.
            if (serviceType.FullName == "Mobile.Domain.Copy.Conversions.IConversionRateService")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Conversions.ConversionRateService), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.Domain.Copy.Conversions.IConversionRateService) });

            // A factory registered PerDependency and owned externally, unlike the Single factory
            // tested last in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IUploadDocumentsPropertyViewModelsFactory")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Properties.Selectable.Factories.UploadDocumentsPropertyViewModelsFactory), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IUploadDocumentsPropertyViewModelsFactory) });

            // Registered PerDependency, so each consumer of IBoundaryProvider gets its own
            // BoundaryProvider.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IBoundaryProvider")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.BoundaryProvider), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Chart.Panels.IBoundaryProvider) });

            // Factory registered Single under its interface.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Parameters.IParameterViewModelByValueTypeFactory")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.IndicatorList.Parameters.ParameterViewModelByValueTypeFactory), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Chart.IndicatorList.Parameters.IParameterViewModelByValueTypeFactory) });

            return EmptyArray;
        }

        /// <summary>
        /// Tests two names with opposite lifetimes.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations253 (Type serviceType)
        {
            // A provider registered PerDependency and owned by its consumer, not a single app-wide
            // instance.
            if (serviceType.FullName == "Common.Domain.GuiSettings.IBuiltInGuiSettingsProvider")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.GuiSettings.BuiltInGuiSettingsProvider), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Common.Domain.GuiSettings.IBuiltInGuiSettingsProvider) });

            // Interface and implementation share the Mobile.Domain.Blotter.Filter.Update
            // namespace. Registered Single.
            if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IPartialUpdateRequestToBlotterFilterTranslator")
                return CreateRegistrations(typeof(global::Mobile.Domain.Blotter.Filter.Update.PartialUpdateRequestToBlotterFilterTranslator), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.Domain.Blotter.Filter.Update.IPartialUpdateRequestToBlotterFilterTranslator) });

            // No match between the two names.
            return EmptyArray;
        }

        /// <summary>
        /// Tests four names, all Single and owned by the container.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations254 (Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Repositories.Collections.Filtering.IFilteredRepositoryItemsCollectionFactory")
                return CreateRegistrations(typeof(global::Common.Domain.Repositories.Collections.Filtering.FilteredRepositoryItemsCollectionFactory), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Domain.Repositories.Collections.Filtering.IFilteredRepositoryItemsCollectionFactory) });

            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITargetTranslator")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Translators.TargetTranslator), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Translators.ITargetTranslator) });

            // The key contains Autochartist in the same casing as the AutochartistViewModel entry
            // in GetRegistrations256.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.ISymbolByAutochartistAliasLoader")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Symbol.SymbolByAutochartistAliasLoader), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Symbol.ISymbolByAutochartistAliasLoader) });

            // Its key contains CH in capitals. The ordinal comparison will not match another
            // casing.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Alerts.IProtoCHNotificationListProvider")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Alerts.ProtoCHNotificationListProvider), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Connection.CId.Alerts.IProtoCHNotificationListProvider) });

            // No match among the four names.
            return EmptyArray;
        }

        /// <summary>
        /// Tests four names, alternating between Single and PerDependency entries.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations255 (Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Roi.IFollowerAllTimeRoiValueSourceFactory")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.Roi.FollowerAllTimeRoiValueSourceFactory), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.Domain.Copy.Followers.Roi.IFollowerAllTimeRoiValueSourceFactory) });

            // Onboarding view model registered PerDependency under its interface only.
            if (serviceType.FullName == "Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.IFluidOnBoardingActivateAccountKycAttentionViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.FluidOnBoardingActivateAccountKycAttentionViewModel), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.IFluidOnBoardingActivateAccountKycAttentionViewModel) });

            // Provider registered Single and owned by the container.
            if (serviceType.FullName == "Mobile.ViewModels.Dialogs.IUrlForFirstAccountProvider")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Dialogs.UrlForFirstAccountProvider), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Dialogs.IUrlForFirstAccountProvider) });

            // Menu item view model registered PerDependency, matching the RestartCopyingCommand
            // entry in GetRegistrations246.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.IRestartCopyingMenuItemViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.RestartCopyingMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.IRestartCopyingMenuItemViewModel) });

            return EmptyArray;
        }

        /// <summary>
        /// Tests four names. The first exposes a closed generic interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations256 (Type serviceType)
        {
            // Exposed also as IDomainEntityByIdService<IDepthSnapshot>, but no key here is
            // generic. A closed generic type's FullName includes bracketed, assembly-qualified
            // argument names, which none of these literals contain, so a request by that type gets
            // EmptyArray from this method.
            if (serviceType.FullName == "Common.Infrastructure.Server.Deals.IDepthSnapshotServiceWithCashing")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Deals.DepthSnapshotServiceWithCashing), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Deals.IDepthSnapshotServiceWithCashing), typeof(global::Common.Domain.Trade.IDomainEntityByIdService<global::Common.Domain.Deals.IDepthSnapshot>) });

            // Interface in Common.Infrastructure.Server.Connection.Maintenance, implementation in
            // Mobile.Infrastructure.Maintenance.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.Maintenance.IMaintenancePeriodJsonDownloader")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Maintenance.MaintenancePeriodJsonDownloader), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Connection.Maintenance.IMaintenancePeriodJsonDownloader) });

            // Registered as Single and owned by the container, unlike
            // StopLossPipsRangeValidator, which is PerDependency.
            if (serviceType.FullName == "Mobile.ViewModels.Validation.Protection.IQuickTradeStopLossPipsRangeValidator")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Validation.Protection.QuickTradeStopLossPipsRangeValidator), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Validation.Protection.IQuickTradeStopLossPipsRangeValidator) });

            // Registered PerDependency and owned externally, so consumers do not share one
            // AutochartistViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Autochartists.IAutochartistViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Autochartists.AutochartistViewModel), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Autochartists.IAutochartistViewModel) });

            // No match among the four names.
            return EmptyArray;
        }

        /// <summary>
        /// Tests four names. Two are keyed in a way that leaves a second exposed type unmatched in
        /// this method.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations257 (Type serviceType)
        {
            // Registered PerDependency and owned externally.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.Symbol.ICalculateExpectedMarginsPromise")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Symbol.Symbol.CalculateExpectedMarginsPromise), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Common.Infrastructure.Server.Symbol.Symbol.ICalculateExpectedMarginsPromise) });

            // Keyed by the class name while ISettingsViewModel is listed first among the exposed
            // types. A request by typeof(ISettingsViewModel) matches no string here and returns
            // EmptyArray from this method.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.SettingsViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Settings.SettingsViewModel), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Settings.ISettingsViewModel), typeof(global::Mobile.ViewModels.Settings.SettingsViewModel) });

            // Keyed by IMobileAssetClassSettingsService, which is second in the exposed list.
            // IAssetClassSettingsService from Common.ViewModels.Services.AssetClass comes first
            // and is not a key in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Services.AssetClasses.IMobileAssetClassSettingsService")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.AssetClasses.MobileAssetClassSettingsService), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.ViewModels.Services.AssetClass.IAssetClassSettingsService), typeof(global::Mobile.ViewModels.Services.AssetClasses.IMobileAssetClassSettingsService) });

            // News card view model registered PerDependency under its interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewNewsCardViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.SymbolOverviewNewsCardViewModel), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewNewsCardViewModel) });

            // No match among the four names.
            return EmptyArray;
        }

        /// <summary>
        /// Tests five names: three Single and two PerDependency.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations258 (Type serviceType)
        {
            // The interface is in Core.Framework.Extension.Time and the implementation in
            // Core.Framework.Extension.Implementation.Time.
            if (serviceType.FullName == "Core.Framework.Extension.Time.IStopwatchFactory")
                return CreateRegistrations(typeof(global::Core.Framework.Extension.Implementation.Time.StopwatchFactory), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Core.Framework.Extension.Time.IStopwatchFactory) });

            // Calculator registered Single and owned by the container.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.ProfileManagement.IUpdateKycRequestCalculator")
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.ProfileManagement.UpdateKycRequestCalculator), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Connection.CId.ProfileManagement.IUpdateKycRequestCalculator) });

            // Tutorial state registered PerDependency, as in GetRegistrations248 and
            // GetRegistrations250.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFreeToStartTradingTutorialState")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.FreeToStartTradingTutorialState), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFreeToStartTradingTutorialState) });

            // Settings service registered Single under its interface.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Settings.ITargetSettingsService")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Targets.Settings.TargetSettingsService), InstanceKind.Single, Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Chart.Targets.Settings.ITargetSettingsService) });

            // Exposed as both interface and class, per dependency. Only a lookup by the interface name
            // reaches this entry in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.IAddFundsViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.AddFundsViewModel), InstanceKind.PerDependency, Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.IAddFundsViewModel), typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.AddFundsViewModel) });

            // Returned when none of the five names matched, the last fallback in this file.
            return EmptyArray;
        }
    }
}
