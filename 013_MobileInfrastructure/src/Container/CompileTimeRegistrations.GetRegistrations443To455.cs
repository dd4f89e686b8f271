/*
 * Maps a requested service Type to its container registrations by comparing the type's FullName
 * with fixed string literals, one group of literals per static method. Each method tests its
 * if-branches from top to bottom and returns at the first match. A match calls CreateRegistrations
 * with the class to build, an InstanceKind, an Owned value, and then every service type that one
 * instance answers for. A name that no branch holds falls through to EmptyArray. The methods do
 * not call one another, so which one handles a given request depends only on which method the
 * caller picks.
 */
namespace Mobile.Infrastructure.Container
{
    using Core.Container.Attributes;
    using Core.Container.Build;
    using Core.Container.Registry;

    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Maps one requested service type to its registration. The requested type's FullName is
        /// compared with each literal below. On a match, the result names the class to build, its
        /// lifetime kind, its ownership, and every service that class answers for. Any other type
        /// gets an empty result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations443(System.Type serviceType)
        {
            // The comparison is an ordinal, case-sensitive string match on FullName, not on the
            // Type itself. Renaming or moving an interface updates the typeof arguments but not
            // this literal. The branch would then stop matching and the request would fall through
            // to EmptyArray without any error. A nested type's FullName uses '+', not '.', before
            // its own name.
            if (serviceType.FullName == "Common.Domain.Connection.Tasks.IRequestAsTaskSenderAdapterFactory")
            {
                // Single means one shared instance owned by the container. In this file,
                // Single and PerLifetimeScope are always paired with Owned.ByContainer.
                return CreateRegistrations(typeof(Common.Domain.Connection.Tasks.RequestAsTaskSenderAdapterFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Connection.Tasks.IRequestAsTaskSenderAdapterFactory));
            }

            // Here the built class and the requested interface share a namespace, and the class
            // name is the interface name without its leading I.
            if (serviceType.FullName == "Common.Connection.Handlers.Inbound.IConnectionBufferFactory")
            {
                // Single with Owned.ByContainer means every consumer shares one
                // ConnectionBufferFactory, and the container, not those consumers, owns it.
                return CreateRegistrations(typeof(Common.Connection.Handlers.Inbound.ConnectionBufferFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Connection.Handlers.Inbound.IConnectionBufferFactory));
            }

            // Trace: a request for typeof(IServerConnectionManager) fails the two tests above and
            // matches here. It gets one result listing five service types, and the
            // QuoteClosePriceProvider test below is never reached.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Managers.IServerConnectionManager")
            {
                // One ServerConnectionManager registration answers for five services, but only a
                // request for IServerConnectionManager reaches it here. Any other name in the list
                // must be matched elsewhere, or it resolves to nothing through this method.
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Managers.ServerConnectionManager), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.Managers.IServerConnectionManager), typeof(Common.Domain.User.ICurrentCredentialsProvider), typeof(Common.Domain.Connection.IServerCommunicator), typeof(Common.Domain.Connection.IServerConnectionStatusProvider), typeof(Common.Domain.Application.ICurrentFrontendCredentialsProvider));
            }

            // This is the last test in this method. The literal and the typeof argument name the
            // same type, so a rename must change both of them together.
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.IQuoteClosePriceProvider")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.QuoteClosePriceProvider), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.ChartSource.IQuoteClosePriceProvider));
            }

            // No match returns an empty array rather than null, so callers can always enumerate
            // the result. A null serviceType throws NullReferenceException at the first FullName
            // access. A type whose FullName is null compares unequal to every literal and ends up
            // here.
            return EmptyArray;
        }

        /// <summary>
        /// Seven branches across three lifetime kinds: one PerLifetimeScope (the symbol context),
        /// three Single (the counter, the date-of-birth validator and the popup service) and three
        /// PerDependency (the selector view model, the stop-loss view model and the entry price
        /// validator). FullName is read again for each branch tested until one matches.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations444(System.Type serviceType)
        {
            // Example: a request for ISymbolContext matches on the first test, so none of the six
            // later literals are compared.
            if (serviceType.FullName == "Mobile.Domain.Context.ISymbolContext")
            {
                // PerLifetimeScope: one instance is created per lifetime scope and shared by every
                // requester in that scope. Any state SymbolContext holds is therefore visible
                // scope-wide. The generic IContext<ISymbol> service cannot be matched by a plain
                // literal, because a closed generic's FullName carries its assembly-qualified type
                // arguments. It is reachable only as an extra service of this registration.
                return CreateRegistrations(typeof(Mobile.Domain.Context.SymbolContext), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.Domain.Context.ISymbolContext), typeof(Mobile.Domain.Context.IContext<Common.Domain.Symbols.ISymbol>));
            }

            // Single here means one log counter is shared by every consumer that asks for the
            // class by its own name.
            if (serviceType.FullName == "Mobile.Infrastructure.Threading.Monitoring.UIThreadDispatcherEventsLogCounter")
            {
                // A concrete class registered as its own service. Only a request for the class
                // itself matches; no interface leads here.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Threading.Monitoring.UIThreadDispatcherEventsLogCounter), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Threading.Monitoring.UIThreadDispatcherEventsLogCounter));
            }

            // Because the kind is PerDependency, two consumers that each ask for
            // ISymbolSelectorViewModel get two separate SymbolSelectorViewModelWithQuotes
            // instances. Owned.Externally leaves each instance with the code that requested it.
            if (serviceType.FullName == "Mobile.ViewModels.SymbolSelector.ISymbolSelectorViewModel")
            {
                // The requested name and the built class differ: asking for
                // ISymbolSelectorViewModel yields SymbolSelectorViewModelWithQuotes. The
                // registration also answers for ISymbolSelectorViewModelWithQuotes, which has no
                // branch of its own in this method.
                return CreateRegistrations(typeof(Mobile.ViewModels.SymbolSelector.SymbolSelectorViewModelWithQuotes), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.SymbolSelector.ISymbolSelectorViewModelWithQuotes), typeof(Mobile.ViewModels.SymbolSelector.ISymbolSelectorViewModel));
            }

            // This branch registers DateOfBirthPropertyValidator as Single with Owned.ByContainer,
            // so every consumer of IDateOfBirthPropertyValidator shares one validator instance.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.IDateOfBirthPropertyValidator")
            {
                // PerDependency gives each consumer its own instance. In this file, PerDependency
                // is always paired with Owned.Externally. Keep the two together when changing a
                // kind.
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.DateOfBirthPropertyValidator), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.IDateOfBirthPropertyValidator));
            }

            // Single: one PriceAlertsPopupService answers every request for
            // IPriceAlertsPopupService, so any state it holds is seen by all of its consumers.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.Notifications.IPriceAlertsPopupService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.Notifications.PriceAlertsPopupService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.Notifications.IPriceAlertsPopupService));
            }

            // Each resolution of IModifyOrderStopLossViewModel yields a new
            // ModifyOrderStopLossViewModel, so state set on one instance is not seen by another.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderStopLossViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.ModifyOrderStopLossViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderStopLossViewModel));
            }

            // This validator is PerDependency, unlike the Single date-of-birth validator above, so
            // each consumer gets its own EntryPriceViewModelValidator.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.IEntryPriceViewModelValidator")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.EntryPriceViewModelValidator), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.IEntryPriceViewModelValidator));
            }

            // Reached for any FullName outside the seven literals above. That includes
            // ISymbolSelectorViewModelWithQuotes and the generic IContext service, although both
            // are listed by branches in this method.
            return EmptyArray;
        }

        /// <summary>
        /// Six branches: five Single with Owned.ByContainer, and TargetSettingsViewModel as the
        /// only PerDependency entry.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations445(System.Type serviceType)
        {
            // RegistrationDataEqualer sits in the same namespace as its interface, and one
            // instance of it is shared by every consumer.
            if (serviceType.FullName == "Common.Domain.ProfileManagement.IRegistrationDataEqualer")
            {
                // The same registration also answers for IEqualer<RegistrationData>. That generic
                // name is never matched by a literal here, for the same reason as
                // IContext<ISymbol>.
                return CreateRegistrations(typeof(Common.Domain.ProfileManagement.RegistrationDataEqualer), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.ProfileManagement.IRegistrationDataEqualer), typeof(Common.Domain.Equality.IEqualer<Common.Domain.ProfileManagement.RegistrationData>));
            }

            // The demo account controller is registered as Single, so every consumer shares one
            // instance and any state it keeps.
            if (serviceType.FullName == "Common.Domain.Account.ICreateDemoTraderAccountController")
            {
                // The requested interface is in Common.Domain, while the class built for it is in
                // Common.Infrastructure.
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.CreateAccount.CreateDemoTraderAccountController), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Account.ICreateDemoTraderAccountController));
            }

            // The builder and its interface share the FundsManagement namespace, and one builder
            // serves every request.
            if (serviceType.FullName == "Mobile.Infrastructure.FundsManagement.IUrlLinkWithParametersBuilder")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.FundsManagement.UrlLinkWithParametersBuilder), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.FundsManagement.IUrlLinkWithParametersBuilder));
            }

            // This value source is Single, so all consumers read from the same instance.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.IFluidOnBoardingAvailabilityValueSource")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.FluidOnBoardingAvailabilityValueSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Settings.IFluidOnBoardingAvailabilityValueSource));
            }

            // The literal names a type in Mobile.ViewModels.Chart, but the built class is one
            // level deeper, in Mobile.ViewModels.Chart.Services. Only the interface name decides
            // whether a request matches, not where the class lives.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IStartCoordinateCoerceService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.StartCoordinateCoerceService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.IStartCoordinateCoerceService));
            }

            // This is the only PerDependency branch in this method. Each resolution gives the
            // requester a fresh TargetSettingsViewModel that it owns.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Settings.ITargetSettingsViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Settings.TargetSettingsViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Targets.Settings.ITargetSettingsViewModel));
            }

            // Reached for any name outside these six. One example is the generic
            // IEqualer<RegistrationData> service listed by the first branch.
            return EmptyArray;
        }

        /// <summary>
        /// Three branches, each PerDependency with Owned.Externally, so no instance registered
        /// through this method is shared between consumers.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations446(System.Type serviceType)
        {
            // Each consumer of IErrorReporter gets a separate ErrorReporter instance that it owns.
            if (serviceType.FullName == "Core.Framework.Extension.Application.Instrumentation.Log.IErrorReporter")
            {
                return CreateRegistrations(typeof(Core.Framework.Extension.Application.Instrumentation.Log.ErrorReporter), InstanceKind.PerDependency, Owned.Externally, typeof(Core.Framework.Extension.Application.Instrumentation.Log.IErrorReporter));
            }

            // The interface is in Mobile.Domain and the class is in Mobile.Infrastructure. Moving
            // the interface means editing this literal, while moving the class means editing only
            // the typeof argument.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IOpenDemoAccountTutorialState")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.OpenDemoAccountTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IOpenDemoAccountTutorialState));
            }

            // Trace: a request for IChartCrosshairToolsPanelViewModel fails the two tests above
            // and matches here. It gets a registration that builds a new
            // ChartCrosshairToolsPanelViewModel for each resolution.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartCrosshairToolsPanelViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.ChartCrosshairToolsPanelViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartCrosshairToolsPanelViewModel));
            }

            // A request by a concrete class name, such as ErrorReporter, matches none of the
            // interface literals above and ends here.
            return EmptyArray;
        }

        /// <summary>
        /// Four branches, each Single with Owned.ByContainer, so each registration returned here
        /// shares one instance across all its consumers.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations447(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.IVolumeConstraintsTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.VolumeConstraintsTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Symbol.IVolumeConstraintsTranslator));
            }

            // The repository interface is in Common.Domain, while its class is under
            // Common.Infrastructure.Server.
            if (serviceType.FullName == "Common.Domain.SymbolDescription.ISymbolDescriptionRepository")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.SymbolDescription.SymbolDescriptionRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.SymbolDescription.ISymbolDescriptionRepository));
            }

            // The Autochartist interface is in Mobile.Domain and its class is in
            // Mobile.Infrastructure. One loader instance is shared.
            if (serviceType.FullName == "Mobile.Domain.Autochartist.IAutochartistLoader")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Autochartist.AutochartistLoader), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Autochartist.IAutochartistLoader));
            }

            // A request for the LineStyleMementoFactory class itself, rather than its interface,
            // matches no literal in this method and returns EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.ILineStyleMementoFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Settings.LineStyleMementoFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Settings.ILineStyleMementoFactory));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Only the interface literal is tested, so a request for HubErrorTranslator by its class
        /// name returns EmptyArray here.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations448(System.Type serviceType)
        {
            // A method with a single branch behaves like the others: any name except this one
            // returns EmptyArray.
            if (serviceType.FullName == "Common.Connection.Connection.CId.Translators.IHubErrorTranslator")
            {
                return CreateRegistrations(typeof(Common.Connection.Connection.CId.Translators.HubErrorTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Connection.Connection.CId.Translators.IHubErrorTranslator));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Four branches that mix interface and concrete-class literals. Three are Single, and the
        /// blotter filter toolbar item is the only PerDependency entry.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations449(System.Type serviceType)
        {
            // The factory class is in the same Common.Domain namespace as its interface.
            if (serviceType.FullName == "Common.Domain.Repositories.Collections.Dictionary.IRepositoryItemsDictionaryFactory")
            {
                return CreateRegistrations(typeof(Common.Domain.Repositories.Collections.Dictionary.RepositoryItemsDictionaryFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Repositories.Collections.Dictionary.IRepositoryItemsDictionaryFactory));
            }

            // The literal is a class name, so a request made through any interface that
            // ChartSettingsServiceMementoInitializer implements would not reach this branch.
            if (serviceType.FullName == "Mobile.Infrastructure.Persistence.ChartSettingsServiceMementoInitializer")
            {
                // Self-registered concrete class, one shared Single instance.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Persistence.ChartSettingsServiceMementoInitializer), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Persistence.ChartSettingsServiceMementoInitializer));
            }

            // One shared BeamInteractionStrategy serves every consumer that asks for
            // IBeamInteractionStrategy.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines.IBeamInteractionStrategy")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines.BeamInteractionStrategy), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines.IBeamInteractionStrategy));
            }

            // PerDependency with Owned.Externally: each resolution yields a new toolbar item view
            // model, owned by its requester.
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.IBlotterFilterToolbarItemViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Filter.BlotterFilterToolbarItemViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Blotter.Filter.IBlotterFilterToolbarItemViewModel));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Six branches: the server connection state machine is the only PerDependency one, and the
        /// other five are Single.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations450(System.Type serviceType)
        {
            // The interface is in Common.Domain.Repositories.Countries, and its class is in the
            // parallel Common.Infrastructure.Repositories.Countries namespace.
            if (serviceType.FullName == "Common.Domain.Repositories.Countries.IFundsManagementCountryRepository")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Repositories.Countries.FundsManagementCountryRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Repositories.Countries.IFundsManagementCountryRepository));
            }

            if (serviceType.FullName == "Common.Infrastructure.Connection.Managers.ServerStateMachine.IServerConnectionStateMachine")
            {
                // ServerConnectionStateMachine is PerDependency, while its neighbouring
                // connection services are Single. Each instance belongs to whatever it is
                // built for.
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Managers.ServerStateMachine.ServerConnectionStateMachine), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Infrastructure.Connection.Managers.ServerStateMachine.IServerConnectionStateMachine));
            }

            // The interface is in Common.Domain.Repositories, while the shared class lives under
            // Common.Infrastructure.Server.Symbol.LightSymbols.
            if (serviceType.FullName == "Common.Domain.Repositories.ILazyPopularLightSymbolRepository")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.LightSymbols.LazyPopularLightSymbolRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Repositories.ILazyPopularLightSymbolRepository));
            }

            // A ViewModels-layer interface built from an Infrastructure class and shared as one
            // instance.
            if (serviceType.FullName == "Mobile.ViewModels.Analytic.Events.IDepositScreenOpenEventSource")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.EventSources.DepositScreenOpenEventSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Analytic.Events.IDepositScreenOpenEventSource));
            }

            // Single: every consumer of this drawing collection factory gets the same factory
            // instance.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.IMainThreadDrawingViewModelCollectionFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.MainThreadDrawingViewModelCollectionFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Panels.Drawings.IMainThreadDrawingViewModelCollectionFactory));
            }

            // Trace: a request for IBottomMenuProvider fails the five tests above, matches this
            // last one and gets a Single registration for BottomMenuProvider.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.IBottomMenuProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.BottomMenuProvider), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.IBottomMenuProvider));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Five branches: three Single, one PerDependency symbol overview card, and one
        /// PerLifetimeScope navigation context.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations451(System.Type serviceType)
        {
            // Trace: typeof(IPersistenceService) has the FullName
            // Common.Domain.Persistence.IPersistenceService, which equals this first literal, so
            // the four later tests never run.
            if (serviceType.FullName == "Common.Domain.Persistence.IPersistenceService")
            {
                // The class shares its name with the namespace that holds it. The fully qualified
                // typeof keeps the two from being confused.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Persistence.PersistenceService.PersistenceService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Persistence.IPersistenceService));
            }

            // The validator factory is Single, while validators elsewhere in this file are
            // registered with either kind.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyPositionStopLossViewModelValidatorFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Protections.ModifyPositionStopLossViewModelValidatorFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Controls.Protections.IModifyPositionStopLossViewModelValidatorFactory));
            }

            // One UIThreadLineFactory instance is shared by every consumer of
            // IUIThreadLineFactory.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.Lines.IUIThreadLineFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Indicators.Lines.UIThreadLineFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Panels.Indicators.Lines.IUIThreadLineFactory));
            }

            // Each resolution gets its own card view model, owned by the requester.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewRegularTradeMainCardViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.SymbolOverviewRegularTradeMainCardViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewRegularTradeMainCardViewModel));
            }

            // PerLifetimeScope still uses Owned.ByContainer, so the container, not any consumer,
            // owns the context shared within a scope.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.IAfterPlaceOrderNavigationActionContext")
            {
                // The second PerLifetimeScope entry in this file. Whatever context it holds is
                // shared across all requesters within one lifetime scope.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.AfterPlaceOrderNavigationActionContext), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.IAfterPlaceOrderNavigationActionContext));
            }

            return EmptyArray;
        }

        /// <summary>
        /// A single-branch method: only the live trader account request factory interface matches,
        /// and every other name returns EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations452(System.Type serviceType)
        {
            // Single: one ProtoCreateLiveTraderAccountReqFactory is shared by every consumer of
            // its interface.
            if (serviceType.FullName == "Common.Infrastructure.Connection.CreateAccount.Factories.IProtoCreateLiveTraderAccountReqFactory")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.CreateAccount.Factories.ProtoCreateLiveTraderAccountReqFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.CreateAccount.Factories.IProtoCreateLiveTraderAccountReqFactory));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Nine branches, the longest chain in this file. A name near the end, such as
        /// TradingAccountsViewModel, is compared with all eight earlier literals before it matches.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations453(System.Type serviceType)
        {
            // Single with Owned.ByContainer, so every consumer of ICIdAuthTokenStorage sees the
            // same storage instance.
            if (serviceType.FullName == "Common.Domain.CId.Authentication.ICIdAuthTokenStorage")
            {
                return CreateRegistrations(typeof(Common.Domain.CId.Authentication.CIdAuthTokenStorage), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.CId.Authentication.ICIdAuthTokenStorage));
            }

            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Positions.IPositionsPropertiesProvider")
            {
                // A Common view-model provider registered as PerDependency, so each consumer
                // gets its own.
                return CreateRegistrations(typeof(Common.ViewModels.SymbolInfo.Providers.Positions.PositionsPropertiesProvider), InstanceKind.PerDependency, Owned.Externally, typeof(Common.ViewModels.SymbolInfo.Providers.Positions.IPositionsPropertiesProvider));
            }

            // The Renko translator is Single, so one instance serves every request.
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.RenkoBars.IProtoRenkoBidTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.RenkoBars.ProtoRenkoBidTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.ChartSource.RenkoBars.IProtoRenkoBidTranslator));
            }

            // The followers loading service and its interface share a namespace, and one instance
            // is shared.
            if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.Followers.IFollowersLoadingService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.Followers.FollowersLoadingService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Repositories.Copy.Followers.IFollowersLoadingService));
            }

            if (serviceType.FullName == "Common.Infrastructure.Analytic.Events.Handlers.IAnalyticEventHandlersFactory")
            {
                // A Common interface resolved to a Mobile class. Requests for
                // IAnalyticEventHandlersFactory through this method always yield
                // MobileAnalyticEventHandlersFactory.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Events.Handlers.MobileAnalyticEventHandlersFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Analytic.Events.Handlers.IAnalyticEventHandlersFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Features.LoadedFeatureMonitorViewModel")
            {
                // Self-registered and PerDependency. Only a request for this exact class name reaches it.
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.Features.LoadedFeatureMonitorViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.TestTools.Features.LoadedFeatureMonitorViewModel));
            }

            // PerDependency: each request yields its own ChartTutorialToolbarItemViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartTutorialToolbarItemViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartTutorialToolbarItemViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Options.IChartTutorialToolbarItemViewModel));
            }

            // Single: every consumer of ISizeContextFactory shares one SizeContextFactory.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.ISizeContextFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.SizeContextFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.ISizeContextFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Accounts.TradingAccountsViewModel")
            {
                // Self-registered and PerDependency, like the other concrete view models in this
                // file.
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.TradingAccountsViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Accounts.TradingAccountsViewModel));
            }

            // Reached for any name outside these nine, including an interface that a
            // self-registered view model above might implement.
            return EmptyArray;
        }

        /// <summary>
        /// Four Single branches. The watchlist cache registration is the only one here that lists
        /// two services.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations454(System.Type serviceType)
        {
            // The promise factory is in the same namespace as its interface, and one instance is
            // shared.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.IGetSymbolPromiseFactory")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.GetSymbolPromiseFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Symbol.IGetSymbolPromiseFactory));
            }

            if (serviceType.FullName == "Mobile.Domain.Watchlist.IWatchlistSymbolsCacheService")
            {
                // The registration also answers for IWatchlistSymbolsCacheRepository. Only the
                // IWatchlistSymbolsCacheService name is matched here.
                return CreateRegistrations(typeof(Mobile.Domain.Watchlist.WatchlistSymbolsCacheService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Watchlist.IWatchlistSymbolsCacheService), typeof(Mobile.Domain.Watchlist.IWatchlistSymbolsCacheRepository));
            }

            // One command factory instance serves every consumer of
            // IAsyncMobileRelayCommandWithBusyFactory.
            if (serviceType.FullName == "Mobile.ViewModels.Commands.Async.Factories.IAsyncMobileRelayCommandWithBusyFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Commands.Async.Factories.AsyncMobileRelayCommandWithBusyFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Commands.Async.Factories.IAsyncMobileRelayCommandWithBusyFactory));
            }

            // Trace: a request for IBuySellClickedFromWatchlistEventSource fails the three tests
            // above, matches here and gets a Single registration.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IBuySellClickedFromWatchlistEventSource")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.BuySellClickedFromWatchlistEventSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.IBuySellClickedFromWatchlistEventSource));
            }

            return EmptyArray;
        }

        /// <summary>
        /// Seven branches: six Single, and the concrete ModifyPositionTabbedViewModel as the one
        /// PerDependency entry.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations455(System.Type serviceType)
        {
            // The joint collection factory is in the same Common.Domain namespace as its
            // interface.
            if (serviceType.FullName == "Common.Domain.Repositories.Collections.Joint.IJointRepositoryItemsCollectionFactory")
            {
                return CreateRegistrations(typeof(Common.Domain.Repositories.Collections.Joint.JointRepositoryItemsCollectionFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Repositories.Collections.Joint.IJointRepositoryItemsCollectionFactory));
            }

            // Single: one HoldInvestmentQuestionTranslator is shared by every consumer.
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IHoldInvestmentQuestionTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.HoldInvestmentQuestionTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IHoldInvestmentQuestionTranslator));
            }

            // The interface is in Mobile.Domain.Copy.Followers, while its class is in
            // Mobile.Infrastructure.Repositories.Copy.Followers.Statistic.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerStatisticRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.Followers.Statistic.FollowerStatisticRepository), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Copy.Followers.IFollowerStatisticRepository));
            }

            // Trace: a request for IPopupNotificationService is compared with all seven literals
            // in this method, matches none and returns EmptyArray, even though this branch lists
            // that service.
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.IMobileNotificationAggregator")
            {
                // IMobileNotificationAggregator is built as PopupNotificationService. The same
                // registration also answers for IPopupNotificationService, which is not matched by
                // name in this method.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Notifications.PopupNotificationService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Notifications.IMobileNotificationAggregator), typeof(Common.Domain.PopupNotifications.IPopupNotificationService));
            }

            // The diagnostic schedule is Single, so one instance is shared by all of its
            // consumers.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Diagnostic.IConnectionDiagnosticSchedule")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Diagnostic.ConnectionDiagnosticSchedule), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Connection.Diagnostic.IConnectionDiagnosticSchedule));
            }

            // The color picker row factory is Single and shares a namespace with its interface.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Standard.Row.IStandardColorPickerRowViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.Standard.Row.StandardColorPickerRowViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Controls.ColorPicker.Standard.Row.IStandardColorPickerRowViewModelFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel")
            {
                // Self-registered concrete view model, PerDependency.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel));
            }

            // Each literal appears only once across these methods. The first matching branch
            // returns, so a repeated name in the same method would make the later branch
            // unreachable.
            return EmptyArray;
        }
    }
}
