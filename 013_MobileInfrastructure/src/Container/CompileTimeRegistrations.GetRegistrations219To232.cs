#pragma warning disable CS1591

namespace Mobile.Infrastructure.Container
{
    using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine;
    using Mobile.Domain.PromptReview;
    using Mobile.ViewModels.CId;
    using Mobile.ViewModels.Chart.Panels.Drawings;
    using global::Mobile.Infrastructure.Application.ApplicationVersion;
    using global::Mobile.Infrastructure.PromptReview;
    using System;
    using Core.Container.Build;
    using Core.Container.Attributes;

    public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
    {
        /// <summary>
        /// Matching uses string == on serviceType.FullName, which is ordinal and case-sensitive, so
        /// a key must be spelled exactly as the runtime reports it, with '+' before a nested type's
        /// name. If FullName is null, as it is for a generic type parameter, every test is false
        /// and EmptyArray comes back. A null serviceType throws on the first FullName access. The
        /// short type names in this method depend on the using directives at the top of the file.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations219 (Type serviceType)
        {
            // The key is the service interface's full name, not the implementation's. For
            // typeof(ICIdAuthenticationStateMachineFactory) the first test matches and the method
            // returns at once, so the later tests never run.
            if ("Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.ICIdAuthenticationStateMachineFactory" == serviceType.FullName)
            {
                // The arguments are the implementation type, then its lifetime kind, then the Owned flag,
                // then every service type it serves. This Single/Owned.ByContainer entry matches the
                // pattern used by most factories and services in this file.
                return CreateRegistrations (typeof (CIdAuthenticationStateMachineFactory),InstanceKind.Single,Owned.ByContainer,typeof (ICIdAuthenticationStateMachineFactory)); 
            }
            // Each branch returns on a match, so their order matters only if two branches ever
            // tested the same name; in that case the earlier branch would win and the later one
            // would never be reached.
            if ("Mobile.Domain.PromptReview.IPromptReviewPersistenceService" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (PromptReviewPersistenceService),InstanceKind.Single,Owned.ByContainer,typeof (IPromptReviewPersistenceService)); 
            }
            if ("Mobile.ViewModels.CId.ICIdApplicationVersionMismatchHandler" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (CIdApplicationVersionMismatchHandler),InstanceKind.Single,Owned.ByContainer,typeof (ICIdApplicationVersionMismatchHandler)); 
            }
            if ("Mobile.ViewModels.Chart.Panels.Drawings.IUIThreadDrawingViewModelCollectionFactory" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (UIThreadDrawingViewModelCollectionFactory),InstanceKind.Single,Owned.ByContainer,typeof (IUIThreadDrawingViewModelCollectionFactory)); 
            }
            // A miss returns EmptyArray instead of throwing. Asking a method about a type it
            // doesn't list is therefore silent, and the result only shows that this method has no
            // entry for that name.
            return EmptyArray;
        }

        /// <summary>
        /// Every PerDependency entry in this file is paired with Owned.Externally, and every
        /// Single or PerLifetimeScope entry with Owned.ByContainer. A new entry that breaks this
        /// pairing would be the only one of its kind here.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations220 (Type serviceType)
        {
            // From here on, types are written with full namespace paths, most prefixed with
            // global::, which makes lookup start at the root namespace instead of inside
            // Mobile.Infrastructure.Container, so no using directive is needed.
            if ("Mobile.ViewModels.TestTools.Logs.IConsoleCommandService" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.TestTools.Logs.ConsoleCommandService),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.TestTools.Logs.IConsoleCommandService)); 
            }
            if ("Mobile.ViewModels.Navigation.ICurrentTabViewModelService" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Navigation.CurrentTabViewModelService),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Navigation.ICurrentTabViewModelService)); 
            }
            if ("Mobile.ViewModels.Controls.ColorPicker.IColorViewModelFactory" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Controls.ColorPicker.ColorViewModelFactory),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Controls.ColorPicker.IColorViewModelFactory)); 
            }
            if ("Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.ICloudsOfIchimokusViewModel" == serviceType.FullName)
            {
                // This is a PerDependency, Owned.Externally view model. It is registered per
                // request rather than shared like the Single factories around it.
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.CloudsOfIchimokusViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.ICloudsOfIchimokusViewModel)); 
            }
            // This entry has the same PerDependency and Owned.Externally arguments as the Ichimoku
            // view model above, but it is a separate call, so changing one view model's lifetime
            // leaves the other unchanged.
            if ("Mobile.ViewModels.Chart.Context.IChartContextViewModel" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Chart.Context.ChartContextViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Chart.Context.IChartContextViewModel)); 
            }
            return EmptyArray;
        }

        /// <summary>
        /// The interfaces here come from Common.Domain and Mobile.Domain, while the implementations
        /// sit in Infrastructure namespaces, so the key string and the first typeof argument name
        /// different namespaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations221 (Type serviceType)
        {
            if ("Common.Domain.Hub.Configurations.ICIdConnectionConfiguration" == serviceType.FullName)
            {
                // For example, typeof(ICIdConnectionConfiguration).FullName is
                // "Common.Domain.Hub.Configurations.ICIdConnectionConfiguration". That matches
                // this test, and the entry names CIdConnectionConfiguration from
                // Common.Infrastructure.Server.CId as the implementation.
                return CreateRegistrations (typeof (Common.Infrastructure.Server.CId.CIdConnectionConfiguration),InstanceKind.Single,Owned.ByContainer,typeof (Common.Domain.Hub.Configurations.ICIdConnectionConfiguration)); 
            }
            if ("Common.Domain.EconomicCalendar.IDateTimeFilterToIntervalService" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (Common.Infrastructure.Server.EconomicCalendar.DateTimeFilterToIntervalService),InstanceKind.Single,Owned.ByContainer,typeof (Common.Domain.EconomicCalendar.IDateTimeFilterToIntervalService)); 
            }
            if ("Mobile.Domain.Copy.Followers.IVisibleFollowerRepository" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.Infrastructure.Repositories.Copy.Followers.VisibleFollowerRepository),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.Domain.Copy.Followers.IVisibleFollowerRepository)); 
            }
            if ("Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemViewModelFactory" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthItemViewModelFactory),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemViewModelFactory)); 
            }
            return EmptyArray;
        }

        /// <summary>
        /// The two entries differ in lifetime: the leverage parser is Single, while
        /// MainThreadDrawingViewModelCollection is PerDependency with Owned.Externally, the same
        /// arguments used for the view models in this file.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations222 (Type serviceType)
        {
            if ("Mobile.ViewModels.Login.Live.IAccountLeverageParser" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Login.Live.AccountLeverageParser),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Login.Live.IAccountLeverageParser)); 
            }
            if ("Mobile.ViewModels.Chart.Panels.Drawings.IMainThreadDrawingViewModelCollection" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Chart.Panels.Drawings.MainThreadDrawingViewModelCollection),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Chart.Panels.Drawings.IMainThreadDrawingViewModelCollection)); 
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations223 (Type serviceType)
        {
            // The key is IAssetClassTradingModeChangedEventListener, but the implementation is
            // SizeFormatter and the entry also lists ISizeFormatter. Asking this method for
            // typeof(ISizeFormatter) returns EmptyArray, because only the listener's name is
            // tested here.
            if ("Common.ViewModels.Services.AssetClass.IAssetClassTradingModeChangedEventListener" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (Common.ViewModels.Formatting.SizeFormatter),InstanceKind.Single,Owned.ByContainer,typeof (Common.ViewModels.Formatting.ISizeFormatter),typeof (Common.ViewModels.Services.AssetClass.IAssetClassTradingModeChangedEventListener)); 
            }
            if ("Common.Domain.User.IUserTimeOffsetService" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (Common.Infrastructure.Services.UserTimeOffsetService),InstanceKind.Single,Owned.ByContainer,typeof (Common.Domain.User.IUserTimeOffsetService)); 
            }
            if ("Mobile.AlgoModel.Indicators.IIndicatorDataSeriesFactory" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.AlgoModel.Indicators.IndicatorDataSeriesFactory),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.AlgoModel.Indicators.IIndicatorDataSeriesFactory)); 
            }
            if ("Mobile.Infrastructure.Connection.Copy.ICopyConnectionManager" == serviceType.FullName)
            {
                // CopyConnectionManager also serves ICopyCommunicator. Only ICopyConnectionManager
                // is tested as a key, so a lookup here by the communicator's name misses.
                return CreateRegistrations (typeof (global::Mobile.Infrastructure.Connection.Copy.CopyConnectionManager),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.Infrastructure.Connection.Copy.ICopyConnectionManager),typeof (global::Mobile.Domain.Copy.ICopyCommunicator)); 
            }
            if ("Mobile.ViewModels.Analytic.IScreenAnalyticService" == serviceType.FullName)
            {
                // The implementation lives in Mobile.Infrastructure.Analytic while the key is a
                // Mobile.ViewModels interface; the key must track the interface if either type
                // moves.
                return CreateRegistrations (typeof (global::Mobile.Infrastructure.Analytic.ScreenAnalyticService),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Analytic.IScreenAnalyticService)); 
            }
            if ("Mobile.ViewModels.Validation.Protection.IProtectionValidationMessageProvider" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Validation.Protection.ProtectionValidationMessageProvider),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Validation.Protection.IProtectionValidationMessageProvider)); 
            }
            if ("Mobile.ViewModels.Main.ActionButton.IActionButtonViewModel" == serviceType.FullName)
            {
                // ActionButtonViewModel uses PerDependency with Owned.Externally, unlike the
                // Single factories and services on either side of it in this method.
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Main.ActionButton.ActionButtonViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Main.ActionButton.IActionButtonViewModel)); 
            }
            if ("Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area.IColorAreaCalculatorFactory" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area.ColorAreaCalculatorFactory),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area.IColorAreaCalculatorFactory)); 
            }
            if ("Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.IAllMessageHandlersProvider" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.AllMessageHandlersProvider),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.IAllMessageHandlersProvider)); 
            }
            return EmptyArray;
        }

        /// <summary>
        /// Only one name is tested here. Any other type, including the concrete
        /// OpenFeaturedBrokerLiveAccountCommand class itself, gets EmptyArray, because the key is
        /// the interface's name.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations224 (Type serviceType)
        {
            if ("Mobile.ViewModels.Login.IOpenFeaturedBrokerLiveAccountCommand" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Login.OpenFeaturedBrokerLiveAccountCommand),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Login.IOpenFeaturedBrokerLiveAccountCommand)); 
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations225 (Type serviceType)
        {
            if ("Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.IWaitForAccountPromise" == serviceType.FullName)
            {
                // WaitForAccountPromise is registered PerDependency with Owned.Externally, unlike
                // the Single services keyed after it in this method.
                return CreateRegistrations (typeof (Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.WaitForAccountPromise),InstanceKind.PerDependency,Owned.Externally,typeof (Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.IWaitForAccountPromise)); 
            }
            if ("Mobile.Domain.EmailAlerts.ISendStatementByEmailValueSource" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.Domain.EmailAlerts.SendStatementByEmailValueSource),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.Domain.EmailAlerts.ISendStatementByEmailValueSource)); 
            }
            if ("Mobile.Infrastructure.Analytic.Monitors.CampaignData.IFirebaseDynamicLinkMonitor" == serviceType.FullName)
            {
                // The monitor is keyed by an interface in its own Infrastructure namespace, so
                // both the key string and the typeof arguments move together if that namespace
                // changes.
                return CreateRegistrations (typeof (global::Mobile.Infrastructure.Analytic.Monitors.CampaignData.FirebaseDynamicLinkMonitor),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.Infrastructure.Analytic.Monitors.CampaignData.IFirebaseDynamicLinkMonitor)); 
            }
            if ("Mobile.Domain.Context.ISizeContext" == serviceType.FullName)
            {
                // SizeContext is the only PerLifetimeScope entry in this file. Its class sits
                // under ViewModels, but the key is the Mobile.Domain interface it serves.
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.SizeContext),InstanceKind.PerLifetimeScope,Owned.ByContainer,typeof (global::Mobile.Domain.Context.ISizeContext)); 
            }
            return EmptyArray;
        }

        /// <summary>
        /// Five of the seven entries here are Single and two are PerDependency. The connection
        /// manager entry serves three interfaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations226 (Type serviceType)
        {
            if ("Common.Infrastructure.Server.ProfileManagement.IProfileDateSerializer" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (Common.Infrastructure.Server.ProfileManagement.ProfileDateSerializer),InstanceKind.Single,Owned.ByContainer,typeof (Common.Infrastructure.Server.ProfileManagement.IProfileDateSerializer)); 
            }
            if ("Common.Domain.Connection.ICIdLoggedInUserService" == serviceType.FullName)
            {
                // CIdMainConnectionManager serves three interfaces but is keyed here only by
                // ICIdLoggedInUserService. GetRegistrations229 keys it by
                // ICIdMainConnectionStatusProvider with the same argument list, and no method here
                // keys ICIdMainConnectionManager itself. Changing the kind, Owned value or service
                // list in one place without the other would make the result depend on which
                // interface was asked for.
                return CreateRegistrations (typeof (Common.Infrastructure.Server.Connection.CId.Authentication.CIdMainConnectionManager),InstanceKind.Single,Owned.ByContainer,typeof (Common.Domain.CId.Authentication.ICIdMainConnectionManager),typeof (Common.Domain.Connection.ICIdMainConnectionStatusProvider),typeof (Common.Domain.Connection.ICIdLoggedInUserService)); 
            }
            if ("Common.Infrastructure.Server.Connection.CId.Alerts.IDefaultMarginCallsProvider" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (Common.Infrastructure.Server.Connection.CId.Alerts.DefaultMarginCallsProvider),InstanceKind.Single,Owned.ByContainer,typeof (Common.Infrastructure.Server.Connection.CId.Alerts.IDefaultMarginCallsProvider)); 
            }
            if ("Mobile.ViewModels.Navigation.Items.DepositWithdraw.IShowFundsManagementCommand" == serviceType.FullName)
            {
                // This type is written without global::, so Mobile is found by normal lookup
                // outward from Mobile.Infrastructure.Container. It reaches the root Mobile
                // namespace only while no nearer namespace or type named Mobile exists.
                return CreateRegistrations (typeof (Mobile.ViewModels.Navigation.Items.DepositWithdraw.ShowFundsManagementCommand),InstanceKind.PerDependency,Owned.Externally,typeof (Mobile.ViewModels.Navigation.Items.DepositWithdraw.IShowFundsManagementCommand)); 
            }
            if ("Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.IDrawingMessageFactory" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.DrawingMessageFactory),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.IDrawingMessageFactory)); 
            }
            if ("Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.IAutochartistPersistenceService" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.AutochartistPersistenceService),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.IAutochartistPersistenceService)); 
            }
            if ("Mobile.ViewModels.Accounts.EmailConfirmation.IEmailConfirmationViewModel" == serviceType.FullName)
            {
                // The email confirmation view model is PerDependency with Owned.Externally, the
                // same arguments used for the other view models here.
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Accounts.EmailConfirmation.EmailConfirmationViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Accounts.EmailConfirmation.IEmailConfirmationViewModel)); 
            }
            return EmptyArray;
        }

        /// <summary>
        /// Two of the names tested here are concrete classes rather than interfaces, so their keys
        /// are the class names.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations227 (Type serviceType)
        {
            if ("Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ConnectState" == serviceType.FullName)
            {
                // ConnectState is both the key and its only service type, so consumers ask for the
                // class itself. Under PerDependency, each request is registered to get its own
                // state object.
                return CreateRegistrations (typeof (Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ConnectState),InstanceKind.PerDependency,Owned.Externally,typeof (Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ConnectState)); 
            }
            if ("Common.Domain.Time.IUserTimeOffsetStorage" == serviceType.FullName)
            {
                // The key and the service type are in Common.Domain.Time, but the implementation
                // is Mobile.Domain.Time.UserTimeOffsetStorage. A lookup here by the
                // implementation's own name returns EmptyArray.
                return CreateRegistrations (typeof (global::Mobile.Domain.Time.UserTimeOffsetStorage),InstanceKind.Single,Owned.ByContainer,typeof (Common.Domain.Time.IUserTimeOffsetStorage)); 
            }
            if ("Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.ReferralViewModel" == serviceType.FullName)
            {
                // ReferralViewModel is keyed by its concrete name but also lists
                // IReferralViewModel as a service. Asking this method for
                // typeof(IReferralViewModel) misses, because only the class name is tested.
                return CreateRegistrations (typeof (global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.ReferralViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.IReferralViewModel),typeof (global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.ReferralViewModel)); 
            }
            if ("Mobile.ViewModels.Chart.Trades.PendingOrders.IPendingOrderEntryPriceViewModel" == serviceType.FullName)
            {
                // PendingOrderEntryPriceViewModel, like the two chart view models after it, is
                // PerDependency with Owned.Externally.
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Chart.Trades.PendingOrders.PendingOrderEntryPriceViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Chart.Trades.PendingOrders.IPendingOrderEntryPriceViewModel)); 
            }
            if ("Mobile.ViewModels.Chart.Options.IChartOptionsViewModel" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Chart.Options.ChartOptionsViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Chart.Options.IChartOptionsViewModel)); 
            }
            if ("Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionChartTabViewModel" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.ModifyPositionChartTabViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionChartTabViewModel)); 
            }
            return EmptyArray;
        }

        /// <summary>
        /// Four of the six entries here are Single factories, providers or translators; the
        /// SizeWithExpectedMargin view model is PerDependency with Owned.Externally.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations228 (Type serviceType)
        {
            if ("Common.Domain.Symbols.Exchangers.IExchangerAsyncFactory" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (Common.Domain.Symbols.Exchangers.ExchangerAsyncFactory),InstanceKind.Single,Owned.ByContainer,typeof (Common.Domain.Symbols.Exchangers.IExchangerAsyncFactory)); 
            }
            if ("Common.Domain.Assets.IUsdAssetProvider" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (Common.Domain.Assets.UsdAssetProvider),InstanceKind.Single,Owned.ByContainer,typeof (Common.Domain.Assets.IUsdAssetProvider)); 
            }
            if ("Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistResponseToDomainTranslator" == serviceType.FullName)
            {
                // Besides its own interface, the translator serves the closed generic
                // ITranslator<ProtoHubCloudGetAllRes, IList<HubCloudWatchlist>>, which no method
                // here tests as a key. A closed generic's FullName includes assembly-qualified
                // type arguments, so a key for it would have to be written in that form.
                return CreateRegistrations (typeof (global::Common.Infrastructure.Server.Connection.CId.Translators.WatchlistResponseToDomainTranslator),InstanceKind.Single,Owned.ByContainer,typeof (Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistResponseToDomainTranslator),typeof (Common.Infrastructure.Server.Translators.ITranslator<global::Core.Connection.Protobuf.CId.Messages.ProtoHubCloudGetAllRes, global::System.Collections.Generic.IList<global::Common.Domain.CId.Watchlist.HubCloudWatchlist>>)); 
            }
            if ("Mobile.ViewModels.Chart.Panels.Drawings.IDrawingsCollectionControllerFactory" == serviceType.FullName)
            {
                // The implementation sits in the Drawings.Interaction namespace, one level below
                // the interface it is keyed by.
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Chart.Panels.Drawings.Interaction.DrawingsCollectionControllerFactory),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Chart.Panels.Drawings.IDrawingsCollectionControllerFactory)); 
            }
            if ("Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ISizeWithExpectedMarginViewModel" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.SizeWithExpectedMarginViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ISizeWithExpectedMarginViewModel)); 
            }
            if ("Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusViewModelFactory" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Apps.TradeApp.Bonuses.BonusViewModelFactory),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusViewModelFactory)); 
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method holds the second key for CIdMainConnectionManager.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations229 (Type serviceType)
        {
            if ("Common.Infrastructure.Server.ProfileManagement.Translation.IStopOutQuestionTranslator" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (Common.Infrastructure.Server.ProfileManagement.Translation.StopOutQuestionTranslator),InstanceKind.Single,Owned.ByContainer,typeof (Common.Infrastructure.Server.ProfileManagement.Translation.IStopOutQuestionTranslator)); 
            }
            if ("Common.Domain.Connection.ICIdMainConnectionStatusProvider" == serviceType.FullName)
            {
                // For typeof(ICIdMainConnectionStatusProvider), the first test fails and this one
                // matches. The result is the same three-service entry that GetRegistrations226
                // returns for ICIdLoggedInUserService. For typeof(ICIdMainConnectionManager), both
                // tests fail and EmptyArray comes back.
                return CreateRegistrations (typeof (Common.Infrastructure.Server.Connection.CId.Authentication.CIdMainConnectionManager),InstanceKind.Single,Owned.ByContainer,typeof (Common.Domain.CId.Authentication.ICIdMainConnectionManager),typeof (Common.Domain.Connection.ICIdMainConnectionStatusProvider),typeof (Common.Domain.Connection.ICIdLoggedInUserService)); 
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations230 (Type serviceType)
        {
            if ("Mobile.ViewModels.Chart.Services.IIndicatorLimitService" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Chart.Services.IndicatorLimitService),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.ViewModels.Chart.Services.IIndicatorLimitService)); 
            }
            if ("Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses.IPlantStatusTooltipNotification" == serviceType.FullName)
            {
                // PlantStatusTooltipNotification is PerDependency with Owned.Externally, while
                // IndicatorLimitService above is Single.
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses.PlantStatusTooltipNotification),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses.IPlantStatusTooltipNotification)); 
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations231 (Type serviceType)
        {
            if ("Core.Framework.Extension.Threading.IDeferredEventsFactory" == serviceType.FullName)
            {
                // The key is in Core.Framework.Extension.Threading, and the implementation is in
                // the separate Implementation.Threading namespace.
                return CreateRegistrations (typeof (Core.Framework.Extension.Implementation.Threading.DeferredEventsFactory),InstanceKind.Single,Owned.ByContainer,typeof (Core.Framework.Extension.Threading.IDeferredEventsFactory)); 
            }
            if ("Core.Framework.Extension.Application.Configuration.IVerboseLoggingService" == serviceType.FullName)
            {
                // VerboseLoggingService is keyed by IVerboseLoggingService but also serves
                // IVerboseLoggingProvider, which is not tested as a key here.
                return CreateRegistrations (typeof (Core.Framework.Extension.Application.Configuration.VerboseLoggingService),InstanceKind.Single,Owned.ByContainer,typeof (Core.Framework.Extension.Application.Configuration.IVerboseLoggingProvider),typeof (Core.Framework.Extension.Application.Configuration.IVerboseLoggingService)); 
            }
            if ("Common.Domain.Connection.IServerConnectionStatusProvider" == serviceType.FullName)
            {
                // ServerConnectionManager lists five service types but is keyed only by
                // IServerConnectionStatusProvider. For example, typeof(IServerCommunicator) passed
                // to this method matches none of the four tests and returns EmptyArray, even
                // though the entry names it as a service.
                return CreateRegistrations (typeof (Common.Infrastructure.Connection.Managers.ServerConnectionManager),InstanceKind.Single,Owned.ByContainer,typeof (Common.Infrastructure.Connection.Managers.IServerConnectionManager),typeof (Common.Domain.User.ICurrentCredentialsProvider),typeof (Common.Domain.Connection.IServerCommunicator),typeof (Common.Domain.Connection.IServerConnectionStatusProvider),typeof (Common.Domain.Application.ICurrentFrontendCredentialsProvider)); 
            }
            if ("Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IEmailStatementService" == serviceType.FullName)
            {
                // This type is written without global::, so it relies on the outward namespace
                // lookup that resolves Mobile to the root namespace.
                return CreateRegistrations (typeof (Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.EmailStatementService),InstanceKind.Single,Owned.ByContainer,typeof (Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IEmailStatementService)); 
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations232 (Type serviceType)
        {
            if ("Mobile.Infrastructure.Lazy.LazyModifyPositionAssertService" == serviceType.FullName)
            {
                // LazyModifyPositionAssertService is keyed and served by its own concrete type,
                // like ConnectState, so no interface name reaches this entry.
                return CreateRegistrations (typeof (global::Mobile.Infrastructure.Lazy.LazyModifyPositionAssertService),InstanceKind.Single,Owned.ByContainer,typeof (global::Mobile.Infrastructure.Lazy.LazyModifyPositionAssertService)); 
            }
            if ("Common.ViewModels.Services.Accounts.ISwitchToLiveAccountService" == serviceType.FullName)
            {
                // A Mobile.ViewModels implementation is registered for a Common.ViewModels
                // interface, and the key follows the interface's Common namespace.
                return CreateRegistrations (typeof (Mobile.ViewModels.Services.Accounts.SwitchToLiveAccountService),InstanceKind.Single,Owned.ByContainer,typeof (Common.ViewModels.Services.Accounts.ISwitchToLiveAccountService)); 
            }
            if ("Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralRankCollectionViewModel" == serviceType.FullName)
            {
                // The two view models after this one also use PerDependency with Owned.Externally.
                return CreateRegistrations (typeof (global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralRankCollectionViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralRankCollectionViewModel)); 
            }
            if ("Mobile.ViewModels.Notifications.INotificationPanelViewModel" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Notifications.NotificationPanelViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Notifications.INotificationPanelViewModel)); 
            }
            if ("Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartOptionsSheetViewModel" == serviceType.FullName)
            {
                return CreateRegistrations (typeof (global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartOptionsSheetViewModel),InstanceKind.PerDependency,Owned.Externally,typeof (global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartOptionsSheetViewModel)); 
            }
            // As in every method here, a name not tested above falls through to EmptyArray.
            return EmptyArray;
        }
    }
}

#pragma warning restore CS1591
