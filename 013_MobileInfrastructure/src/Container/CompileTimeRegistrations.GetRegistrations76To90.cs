/*
 * Maps a requested service type to its component registrations by comparing the type's FullName
 * with fixed strings, one static method per group of names. In each method an if/else-if chain
 * tests the names in turn. The first equal name calls CreateRegistrations with the implementation
 * type, an InstanceKind lifetime, an Owned value and the array of service types the registration
 * covers. A type that matches no name gets EmptyArray. The methods hold no fields of their own, so
 * each result depends only on the type passed in and on CreateRegistrations and EmptyArray.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        // ReSharper disable TooManyDeclarations
        // ReSharper disable FunctionTooLong
        // ReSharper disable TooManyChainedReferences
        static SingleThreadComponentRegistration[] GetRegistrations76(Type serviceType)
        {
            // The test is ordinal, case-sensitive string equality on the namespace-qualified name.
            // For example, typeof(Mobile.ViewModels.Kyc.Dialogs.IKycProfileStatusProvider)
            // matches, while the implementing class KycProfileStatusProvider has a different
            // FullName and falls to EmptyArray. A null serviceType throws on the FullName read
            // before any test runs.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Dialogs.IKycProfileStatusProvider")
            {
                // The implementation lives in Mobile.Infrastructure and the key interface in
                // Mobile.ViewModels. Both typeof references are checked by the compiler, but the
                // key string above is not, so moving the interface without editing that literal
                // still compiles and the branch stops matching.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Kyc.Dialogs.KycProfileStatusProvider),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Kyc.Dialogs.IKycProfileStatusProvider)}
                );
            }
            else
            {
                // Reached for every type other than the one name above, including generic type
                // parameters, whose FullName is null and so never equals a literal.
                return EmptyArray;
            }
        }

        /// <summary>
        /// This method holds four candidates. Three are PerDependency with Owned.Externally, and
        /// one is Single with Owned.ByContainer. A name matching none of them yields EmptyArray.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations77(Type serviceType)
        {
            // The chain stops at the first equal name. All four names here differ, so reordering
            // the branches changes only how many comparisons run before a match, not which
            // registration comes back.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter.IPartnerTransactionFilter")
            {
                // Across these methods, PerDependency always comes with Owned.Externally, and
                // Single and PerLifetimeScope always come with Owned.ByContainer. Changing one
                // value of a pair alone breaks that pattern.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter.PartnerTransactionFilter),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter.IPartnerTransactionFilter)}
                );
            }
            else if (serviceType.FullName == "Mobile.AlgoModel.Indicators.IUIThreadIndicatorInstance")
            {
                // Key and service are the interface from Mobile.AlgoModel, but the implementation
                // comes from Mobile.ViewModels.Chart; a request for the implementation's own name
                // is not matched here.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Panels.Indicators.UIThreadIndicatorInstance),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.AlgoModel.Indicators.IUIThreadIndicatorInstance)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.ISelectedDrawingUIThreadService")
            {
                // ISelectedDrawingUIThreadService is the third comparison, so it matches only
                // after the two names above have failed.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Panels.Drawings.SelectedDrawingUIThreadService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Chart.Panels.Drawings.ISelectedDrawingUIThreadService)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingWarningsViewModel")
            {
                // This is the last test in the chain, so a request for this interface makes four
                // string comparisons, and any unmatched type also makes four before falling
                // through.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingWarningsViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingWarningsViewModel)}
                );
            }
            else
            {
                // Any type not named in the four tests above ends here, including the concrete
                // classes listed as implementations.
                return EmptyArray;
            }
        }

        /// <summary>
        /// All five entries here are Single with Owned.ByContainer, and each lists a single
        /// interface.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations78(Type serviceType)
        {
            // The interface from Common.Domain is mapped to an implementation from
            // Common.Infrastructure.Connection. The key string must track the interface's
            // namespace, not the implementation's.
            if (serviceType.FullName == "Common.Domain.JsonSerialization.IJsonSerializationService")
            {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Connection.JsonSerialization.JsonSerializationService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Domain.JsonSerialization.IJsonSerializationService)}
                );
            }
            else if (serviceType.FullName == "Mobile.AlgoModel.Controllers.IMobileChartSeriesControllerFactory")
            {
                // Interface and implementation share the Mobile.AlgoModel.Controllers namespace.
                // The key is still the interface's full name, so requesting
                // MobileChartSeriesControllerFactory itself yields EmptyArray.
                return CreateRegistrations(
                    typeof(Mobile.AlgoModel.Controllers.MobileChartSeriesControllerFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.AlgoModel.Controllers.IMobileChartSeriesControllerFactory)}
                );
            }
            else if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.ISymbolNameForTutorialProvider")
            {
                // Key, implementation and service all sit in the deep MoveToViewForTutorial
                // namespace. One changed segment in this long literal is enough to make the branch
                // unreachable while the code still compiles.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.SymbolNameForTutorialProvider),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.ISymbolNameForTutorialProvider)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Threading.IMainThreadIdProvider")
            {
                // The interface is declared under Mobile.ViewModels.Threading but implemented
                // under Mobile.Infrastructure.Threading; only the ViewModels name is the key.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Threading.MainThreadIdProvider),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Threading.IMainThreadIdProvider)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.IChangePositionConfirmationDialogService")
            {
                // This is the fifth and final test in this method, so unmatched types make five
                // comparisons before EmptyArray.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Services.Dialogs.ChangePositionConfirmationDialogService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Services.Dialogs.IChangePositionConfirmationDialogService)}
                );
            }
            else
            {
                // Returned for every other type, after all five names above have been compared.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Three candidates: one PerDependency with Owned.Externally, and two Single with
        /// Owned.ByContainer, one of which is keyed by a concrete class.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations79(Type serviceType)
        {
            // PerDependency with Owned.Externally here, unlike the two Single branches after it in
            // this method.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.IStartCopyingRulesFactory")
            {
                return CreateRegistrations(
                    typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.StartCopyingRulesFactory),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.IStartCopyingRulesFactory)}
                );
            }
            else if (serviceType.FullName == "Mobile.Infrastructure.CId.GuiSettingsLoadingFailedNotificator")
            {
                // Key string, implementation and service are all the concrete class
                // GuiSettingsLoadingFailedNotificator. Resolving it through any interface it
                // implements finds nothing in this method.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.CId.GuiSettingsLoadingFailedNotificator),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.Infrastructure.CId.GuiSettingsLoadingFailedNotificator)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Notifications.Factories.INotificationViewModelsFactory")
            {
                // Single with Owned.ByContainer. The interface and implementation share
                // Mobile.ViewModels.Notifications.Factories.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Notifications.Factories.NotificationViewModelsFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Notifications.Factories.INotificationViewModelsFactory)}
                );
            }
            else
            {
                // Three comparisons run before this for any unmatched type.
                return EmptyArray;
            }
        }

        /// <summary>
        /// This method mixes all three lifetimes: Single, PerLifetimeScope and
        /// PerDependency.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations80(Type serviceType)
        {
            // The literal must match the interface's FullName character for character, because the
            // == test is ordinal and case-sensitive; with a namespace this long, a slip is easy to
            // miss.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.ICIdAuthenticationTransitionFactory")
            {
                // Single with Owned.ByContainer, covering only the one interface named in the
                // test.
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.CIdAuthenticationTransitionFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.ICIdAuthenticationTransitionFactory)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Symbols.IMobileSymbolQuotesViewModelFactory")
            {
                // This is the only PerLifetimeScope registration in these methods. The service list names
                // both IThreadSafeSymbolQuotesViewModelFactory and IMobileSymbolQuotesViewModelFactory,
                // but only the second name selects this branch. Asking by the first name is not matched in
                // this method. Keep both entries in the array when changing the implementation, since the
                // registration is made for both interfaces.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Symbols.ThreadSafeSymbolQuotesViewModelFactory),
                    InstanceKind.PerLifetimeScope,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Symbols.IThreadSafeSymbolQuotesViewModelFactory), typeof(Mobile.ViewModels.Symbols.IMobileSymbolQuotesViewModelFactory)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Main.FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel")
            {
                // A request for IFluidOnBoardingRibbonViewModel fails the two names above first,
                // so the third comparison is the one that matches.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingRibbonViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Main.FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Login.ICreateLiveAccountPropertiesStorage")
            {
                // The implementation sits in the Login.Demo namespace while the interface sits in
                // Login; only the interface name is the key.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Login.Demo.CreateLiveAccountPropertiesStorage),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Login.ICreateLiveAccountPropertiesStorage)}
                );
            }
            else
            {
                // Four names have been compared by the time this is reached.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Seven candidates, the most of any method in this range: five are Single with
        /// Owned.ByContainer and two are PerDependency with Owned.Externally. Two branches register
        /// one implementation under two service types, and in each only one of those two names is a
        /// key.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations81(Type serviceType)
        {
            // Key interface and implementation share the
            // Common.Infrastructure.Connection.Connections.CId namespace.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.CId.ICIdConnectionNameProvider")
            {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Connection.Connections.CId.CIdConnectionNameProvider),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Infrastructure.Connection.Connections.CId.ICIdConnectionNameProvider)}
                );
            }
            else if (serviceType.FullName == "Mobile.Domain.Protection.IPendingOrderProtectionFactory")
            {
                // Single with Owned.ByContainer. A request for PendingOrderProtectionFactory
                // itself, rather than its interface, falls to EmptyArray.
                return CreateRegistrations(
                    typeof(Mobile.Domain.Protection.PendingOrderProtectionFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.Domain.Protection.IPendingOrderProtectionFactory)}
                );
            }
            else if (serviceType.FullName == "Common.Domain.PopupNotifications.IPopupNotificationService")
            {
                // The service array covers IMobileNotificationAggregator and
                // IPopupNotificationService, but the test matches only the Common.Domain popup
                // name. Requesting Mobile.ViewModels.Notifications.IMobileNotificationAggregator
                // does not select this branch in this method. Keep both entries when replacing
                // PopupNotificationService, which comes from a third namespace,
                // Mobile.Infrastructure.Notifications.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Notifications.PopupNotificationService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Notifications.IMobileNotificationAggregator), typeof(Common.Domain.PopupNotifications.IPopupNotificationService)}
                );
            }
            else if (serviceType.FullName == "Mobile.Domain.Drawings.FibonacciRetracement.Levels.ILastEditedFibonacciLevels")
            {
                // The interface sits in a Levels sub-namespace under Mobile.Domain, while the
                // implementation sits under Mobile.Infrastructure without that segment. The key
                // follows the interface.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Drawings.FibonacciRetracement.LastEditedFibonacciLevels),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.Domain.Drawings.FibonacciRetracement.Levels.ILastEditedFibonacciLevels)}
                );
            }
            else if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IBlotterRoiListTranslator")
            {
                // Single with Owned.ByContainer; the interface and implementation share the
                // Translators namespace.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Blotter.Translators.BlotterRoiListTranslator),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.Infrastructure.Blotter.Translators.IBlotterRoiListTranslator)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.IChartFramePeriodViewModel")
            {
                // The key names the general IChartFramePeriodViewModel, yet the implementation is
                // FavoriteChartFramePeriodViewModel. Every request by that interface name gets
                // this one implementation from this method, as PerDependency.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Settings.FavoriteChartFramePeriodViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Chart.Settings.IChartFramePeriodViewModel)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel")
            {
                // Keyed by the concrete ChatAppViewModel name, while the service array lists
                // IChatAppViewModel first and the class second. A request for IChatAppViewModel
                // compares all seven names here and gets EmptyArray. A request for
                // ChatAppViewModel matches on the seventh comparison.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Apps.ChatApp.IChatAppViewModel), typeof(Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel)}
                );
            }
            else
            {
                // Reached after seven failed comparisons.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Three candidates, all Single with Owned.ByContainer, each keyed by and registered for
        /// one interface.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations82(Type serviceType)
        {
            // Interface and implementation both sit in Common.Domain.Connection.
            if (serviceType.FullName == "Common.Domain.Connection.ICloudParametersMementoWrapper")
            {
                return CreateRegistrations(
                    typeof(Common.Domain.Connection.CloudParametersMementoWrapper),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Domain.Connection.ICloudParametersMementoWrapper)}
                );
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IEmploymentAreaTranslator")
            {
                // The ProfileManagement translator keeps interface and implementation in one
                // namespace; only the interface's FullName selects it.
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.ProfileManagement.Translation.EmploymentAreaTranslator),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IEmploymentAreaTranslator)}
                );
            }
            else if (serviceType.FullName == "Mobile.Infrastructure.Persistence.PersistenceService.IMementoesLoadingPriority")
            {
                // Single with Owned.ByContainer. As in the other branches, the typeof arguments
                // are checked at compile time but the key literal above is not.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Persistence.PersistenceService.MementoesLoadingPriority),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.Infrastructure.Persistence.PersistenceService.IMementoesLoadingPriority)}
                );
            }
            else
            {
                // Returned after three failed comparisons.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Six candidates: four are PerDependency with Owned.Externally and two are Single with
        /// Owned.ByContainer. Two of the PerDependency branches list both an interface and its
        /// class; one is keyed by the interface and the other by the class.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations83(Type serviceType)
        {
            // Keyed by the interface IPendingOrderPartiallyFilledNotification, while the class
            // name PendingOrderPartiallyFilledPopupNotification has an extra Popup segment. A
            // request for the class name does not match this test in this method, even though the
            // class is in the service array.
            if (serviceType.FullName == "Common.ViewModels.PopupNotification.IPendingOrderPartiallyFilledNotification")
            {
                // Both the interface and the concrete class are passed as services for one
                // PerDependency registration.
                return CreateRegistrations(
                    typeof(Common.ViewModels.PopupNotification.PendingOrderPartiallyFilledPopupNotification),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Common.ViewModels.PopupNotification.IPendingOrderPartiallyFilledNotification), typeof(Common.ViewModels.PopupNotification.PendingOrderPartiallyFilledPopupNotification)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Services.Files.IMediaPermissionRequestFailedEventSource")
            {
                // The interface is in Mobile.ViewModels.Services.Files and the implementation in
                // Mobile.Infrastructure.Services.Photo. The last namespace segments differ, so the
                // key must follow the interface, not the implementation.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Services.Photo.MediaPermissionRequestFailedEventSource),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Services.Files.IMediaPermissionRequestFailedEventSource)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.ServerParameters.ServerParametersViewModel")
            {
                // This is the reverse of the first branch: the key is the concrete
                // ServerParametersViewModel. A request for IServerParametersViewModel makes all
                // six comparisons and gets EmptyArray here, even though the interface is first in
                // the service array.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.ServerParameters.ServerParametersViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.ServerParameters.IServerParametersViewModel), typeof(Mobile.ViewModels.ServerParameters.ServerParametersViewModel)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.ITradeTapService")
            {
                // PerDependency with Owned.Externally; TradeTapService and its interface share the
                // Chart.Trades namespace.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Trades.TradeTapService),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Chart.Trades.ITradeTapService)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.IExtendedCloseFilteredPositionsViewModel")
            {
                // Fifth comparison; the interface and implementation share the
                // CloseFilteredPositions namespace.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ExtendedCloseFilteredPositionsViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.IExtendedCloseFilteredPositionsViewModel)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.IDealViewModelFactory")
            {
                // Sixth and last test. The only other Single in this method is the media
                // permission event source.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.History.DealViewModelFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Apps.TradeApp.History.IDealViewModelFactory)}
                );
            }
            else
            {
                // Reached after all six comparisons fail.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Three candidates, all Single with Owned.ByContainer, each mapping one interface to a
        /// class in the same namespace.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations84(Type serviceType)
        {
            // The class IsSwapFreeEnabledProvider differs from the key only by its leading I.
            // Dropping that letter from the literal would make the branch match requests for the
            // class instead of the interface.
            if (serviceType.FullName == "Common.ViewModels.Login.IIsSwapFreeEnabledProvider")
            {
                return CreateRegistrations(
                    typeof(Common.ViewModels.Login.IsSwapFreeEnabledProvider),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.ViewModels.Login.IIsSwapFreeEnabledProvider)}
                );
            }
            else if (serviceType.FullName == "Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ILoggedInCidUserAnalyticEventPropertyProvider")
            {
                // This key has a deeply nested namespace under Common.Infrastructure.Analytic, and
                // the implementation shares it exactly.
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.LoggedInCidUserAnalyticEventPropertyProvider),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ILoggedInCidUserAnalyticEventPropertyProvider)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.IKycProfileMinAgeValidator")
            {
                // Single with Owned.ByContainer; the validator is keyed by its interface in the
                // Kyc DateTimeProperties Validation namespace.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.KycProfileMinAgeValidator),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.IKycProfileMinAgeValidator)}
                );
            }
            else
            {
                // Returned after three failed comparisons.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Three candidates: one Single with Owned.ByContainer and two PerDependency with
        /// Owned.Externally, one of which lists both interface and class.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations85(Type serviceType)
        {
            // The interface is from Common.ViewModels.Symbols and the implementation from
            // Common.Infrastructure.Server.Symbol. Note the singular Symbol in the
            // implementation's namespace against the plural in the key.
            if (serviceType.FullName == "Common.ViewModels.Symbols.IExpectedMarginRepository")
            {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Symbol.ExpectedMarginRepository),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.ViewModels.Symbols.IExpectedMarginRepository)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.IMainThreadTargetViewModel")
            {
                // PerDependency with Owned.Externally; the interface and implementation share
                // Mobile.ViewModels.Chart.Targets.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Targets.MainThreadTargetViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Chart.Targets.IMainThreadTargetViewModel)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderViewModel")
            {
                // Keyed by ICreateOrderViewModel, while the service array adds the class
                // CreateOrderViewModel. A request by the class name is not matched in this method.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel)}
                );
            }
            else
            {
                // Returned after three failed comparisons.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Two candidates: a Single with Owned.ByContainer and a PerDependency with
        /// Owned.Externally.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations86(Type serviceType)
        {
            // The interface is in Common.Domain.Symbols.Exchangers and the cached provider in
            // Common.Infrastructure.Symbols; only the Domain name is the key.
            if (serviceType.FullName == "Common.Domain.Symbols.Exchangers.ISymbolsForConversionCachedProvider")
            {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Symbols.SymbolsForConversionCachedProvider),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Domain.Symbols.Exchangers.ISymbolsForConversionCachedProvider)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IColorConfigurationForCurrentThemeUIThreadProvider")
            {
                // PerDependency with Owned.Externally, while the other branch in this method is
                // Single. Lifetime comes from the InstanceKind argument, not from the type's name.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Colors.ColorConfigurationForCurrentThemeUIThreadProvider),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Chart.Colors.IColorConfigurationForCurrentThemeUIThreadProvider)}
                );
            }
            else
            {
                // Returned after two failed comparisons.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Six candidates: three are Single with Owned.ByContainer and three are PerDependency with
        /// Owned.Externally, one of which is keyed by a concrete class.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations87(Type serviceType)
        {
            // Interface and implementation both sit in Common.Domain.ProfileManagement.
            if (serviceType.FullName == "Common.Domain.ProfileManagement.IKycProfileManagementRiskScoringProvider")
            {
                return CreateRegistrations(
                    typeof(Common.Domain.ProfileManagement.KycProfileManagementRiskScoringProvider),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Domain.ProfileManagement.IKycProfileManagementRiskScoringProvider)}
                );
            }
            else if (serviceType.FullName == "Common.Domain.CId.Geo.IUserCountryProvider")
            {
                // The interface is under Common.Domain.CId.Geo and the implementation under
                // Common.Infrastructure.Server.Connection.CId.Geo.
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Connection.CId.Geo.UserCountryProvider),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Domain.CId.Geo.IUserCountryProvider)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.History.IPartnerDealViewModel")
            {
                // PerDependency with Owned.Externally; the partner deal view model keeps its
                // interface and class in one namespace.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerDealViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.IPartnerDealViewModel)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Login.Demo.ICreateDemoAccountFormViewModel")
            {
                // Interface and class share Mobile.ViewModels.Login.Demo, the namespace that also
                // holds the live-account storage registered in GetRegistrations80.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Login.Demo.CreateDemoAccountFormViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Login.Demo.ICreateDemoAccountFormViewModel)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.CId.CIdLoginViewModelValidator")
            {
                // Keyed by and registered only as the concrete CIdLoginViewModelValidator, with no
                // interface in the service array, so only a request for this class name selects
                // the branch.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.CId.CIdLoginViewModelValidator),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.CId.CIdLoginViewModelValidator)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.Notifications.IAddFundsResultsNotificationFactory")
            {
                // Sixth and last test, so a request for this factory makes six comparisons.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.Notifications.AddFundsResultsNotificationFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.Notifications.IAddFundsResultsNotificationFactory)}
                );
            }
            else
            {
                // Returned after six failed comparisons.
                return EmptyArray;
            }
        }

        /// <summary>
        /// All five entries here are Single with Owned.ByContainer. Two of them map a Common
        /// interface to a Mobile implementation.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations88(Type serviceType)
        {
            // The domain factory's interface and implementation share the StartCopying namespace
            // under Mobile.Domain.Copy.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.IStrategyAlreadyCopiedValueSourceFactory")
            {
                return CreateRegistrations(
                    typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.StrategyAlreadyCopiedValueSourceFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.IStrategyAlreadyCopiedValueSourceFactory)}
                );
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Promises.IApplicationVersionConsistencyPromiseFactory")
            {
                // A Common interface under Common.Infrastructure.Server.Connection.CId.Promises is
                // served by a Mobile implementation under
                // Mobile.Infrastructure.Application.ApplicationVersion; the key stays the Common
                // name.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Application.ApplicationVersion.ApplicationVersionConsistencyPromiseFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Infrastructure.Server.Connection.CId.Promises.IApplicationVersionConsistencyPromiseFactory)}
                );
            }
            else if (serviceType.FullName == "Common.Infrastructure.Analytic.Monitors.Identification.IAnalyticIdentificationMonitor")
            {
                // The Mobile class MobileAnalyticIdentificationMonitor registers for the Common
                // IAnalyticIdentificationMonitor. Requests for the Mobile class name fall through
                // to EmptyArray.
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Analytic.Monitors.Identification.MobileAnalyticIdentificationMonitor),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Common.Infrastructure.Analytic.Monitors.Identification.IAnalyticIdentificationMonitor)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.LeverageChangeRequest.ILeverageChangeRequestAvailabilityValueSource")
            {
                // Single with Owned.ByContainer; the interface and value source share
                // Mobile.ViewModels.LeverageChangeRequest.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.LeverageChangeRequest.LeverageChangeRequestAvailabilityValueSource),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.LeverageChangeRequest.ILeverageChangeRequestAvailabilityValueSource)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.FakeStakeControl.IFakeStakeViewModelFactory")
            {
                // Fifth and last test; the interface and factory share the FakeStakeControl
                // namespace.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Controls.SizeControl.FakeStakeControl.FakeStakeViewModelFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Controls.SizeControl.FakeStakeControl.IFakeStakeViewModelFactory)}
                );
            }
            else
            {
                // Returned after five failed comparisons.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Two candidates: a PerDependency view model with Owned.Externally and a Single factory
        /// with Owned.ByContainer.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations89(Type serviceType)
        {
            // Interface and view model share Mobile.ViewModels.Kyc.Sections.Questionnaire.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Questionnaire.IQuestionnaireSectionViewModel")
            {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Kyc.Sections.Questionnaire.QuestionnaireSectionViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Kyc.Sections.Questionnaire.IQuestionnaireSectionViewModel)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Notification.IFundsManagementNotificationFactory")
            {
                // Single with Owned.ByContainer. A request for the concrete
                // FundsManagementNotificationFactory is not matched.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.FundsManagementApp.Notification.FundsManagementNotificationFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Apps.FundsManagementApp.Notification.IFundsManagementNotificationFactory)}
                );
            }
            else
            {
                // Returned after two failed comparisons.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Two candidates: a Single factory with Owned.ByContainer, and a PerDependency command
        /// with Owned.Externally.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations90(Type serviceType)
        {
            // Interface and factory share the CreateOrder.Persistence namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.ISizePersistenceServiceFactory")
            {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.SizePersistenceServiceFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new [] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.ISizePersistenceServiceFactory)}
                );
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.IAddFundsToFollowerCommand")
            {
                // PerDependency with Owned.Externally. The command shares the AddFunds namespace
                // with its interface, next to the AddFunds.Notifications factory registered in
                // GetRegistrations87.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.AddFundsToFollowerCommand),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new [] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.IAddFundsToFollowerCommand)}
                );
            }
            else
            {
                // Returned after two failed comparisons.
                return EmptyArray;
            }
        }
        // ReSharper restore TooManyDeclarations
        // ReSharper restore FunctionTooLong
        // ReSharper restore TooManyChainedReferences
    }
}
