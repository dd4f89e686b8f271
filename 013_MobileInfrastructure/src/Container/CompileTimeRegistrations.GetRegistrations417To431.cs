#pragma warning disable

namespace Mobile.Infrastructure.Container
{
  public partial class CompileTimeRegistrations : global::Core.Container.Registry.ICompileTimeRegistrations
  {
    /// <summary>
    /// Each numbered GetRegistrations method checks the requested type against its own fixed list
    /// of full names and returns the registrations of the first match. The == on strings is ordinal
    /// and case-sensitive, so a renamed or moved contract stops matching here with no compile
    /// error. A null serviceType throws NullReferenceException on the FullName access. A type whose
    /// FullName is null, such as a generic parameter, matches nothing and falls through to
    /// EmptyArray.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations417(System.Type serviceType)
    {
      // The key is the contract's namespace-qualified name, while the implementation lives in an
      // Infrastructure namespace. Moving the contract needs this string changed by hand.
      if(serviceType.FullName == "Common.Domain.Repositories.Countries.ICountryRepository")
      {
        // The served-contract array here holds only ICountryRepository, the same type the string
        // names. A request for that interface therefore yields a registration whose only contract
        // is that interface, with the repository class as its implementation.
        return CreateRegistrations( typeof(global::Common.Infrastructure.Repositories.Countries.CountryRepository), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Common.Domain.Repositories.Countries.ICountryRepository)});
      }
      // For a closed generic type, FullName holds the arity after the backtick (`2 for two type
      // arguments) and then each argument as an assembly-qualified name in double brackets:
      // assembly name, Version, Culture and PublicKeyToken. A different version or signing of
      // either assembly, or a swapped argument order, stops this string matching, even though the
      // typeof list below still compiles.
      if(serviceType.FullName == "Common.Infrastructure.Server.Translators.IProtoDomainTranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Symbols.ISymbolCategory, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
      {
        // One Single registration serves five contracts: the translator interface and four generic
        // views over the same ProtoSymbolCategory and ISymbolCategory pair. The lookup key above
        // is only one of these five names.
        return CreateRegistrations( typeof(global::Common.Infrastructure.Server.Translators.SymbolCategoryTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Common.Infrastructure.Server.Translators.ISymbolCategoryTranslator)
                                  , typeof(global::Common.Infrastructure.Server.Translators.IProtoDomainTranslator<global::Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, global::Common.Domain.Symbols.ISymbolCategory>)
                                  , typeof(global::Common.Infrastructure.IDomainToProtoTranslator<global::Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, global::Common.Domain.Symbols.ISymbolCategory>)
                                  , typeof(global::Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator<global::Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, global::Common.Domain.Symbols.ISymbolCategory>)
                                  , typeof(global::Common.Infrastructure.Server.Translators.ITranslator<global::Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, global::Common.Domain.Symbols.ISymbolCategory>)
                                  });
      }
      // The contract sits under ViewModels and the implementation under Infrastructure. Only this
      // string ties a request for the contract to AutoConnectService.
      if(serviceType.FullName == "Mobile.ViewModels.Connection.AutoConnect.IAutoConnectService")
      {
        // Single with Owned.ByContainer, so one AutoConnectService instance backs every request
        // that reaches this entry.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Connection.AutoConnect.AutoConnectService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Connection.AutoConnect.IAutoConnectService)});
      }
      // Unlike the entry above it, the contract and its implementation share the
      // Mobile.ViewModels.CId namespace, so both type names differ only in the leading I.
      if(serviceType.FullName == "Mobile.ViewModels.CId.ICurrentRegistrationMethodService")
      {
        // Single with Owned.ByContainer, and the interface is the only contract listed, so the
        // concrete class is not reachable under its own name through this entry.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.CId.CurrentRegistrationMethodService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.CId.ICurrentRegistrationMethodService)});
      }
      // Keyed on the concrete view model's name, not on IFullScreenChartViewModel, although that
      // interface is among the served contracts. A request for the interface does not match this
      // check.
      if(serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.FullScreenChartViewModel")
      {
        // PerDependency with Owned.Externally, so every resolve builds a new view model. In
        // every entry in this file PerDependency goes with Owned.Externally and Single with
        // Owned.ByContainer. A new entry that keeps this pairing matches the existing ones.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Chart.FullScreenChart.FullScreenChartViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Chart.FullScreenChart.IFullScreenChartViewModel)
                                  , typeof(global::Mobile.ViewModels.Chart.FullScreenChart.FullScreenChartViewModel)
                                  });
      }
      // Keyed on the interface, not on WithdrawalDemoViewModel. A request for the concrete class
      // fails this check and, if nothing else in the method matches, ends at EmptyArray.
      if(serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalDemoViewModel")
      {
        // PerDependency with Owned.Externally, the same pairing as the other view models in this
        // method.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.WithdrawalDemoViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalDemoViewModel)});
      }
      // Reached only when no name in this method matched. The caller then gets EmptyArray instead
      // of a registration.
      return EmptyArray;
    }
    
    /// <summary>
    /// Four independent entries, two Single and two PerDependency. The order of the checks only
    /// affects how many comparisons run before a hit, because no two names in the method are equal.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations418(System.Type serviceType)
    {
      // The contract sits in Mobile.Domain and the factory in Mobile.Infrastructure, with the same
      // relative path below each. Only this string ties the two together.
      if(serviceType.FullName == "Mobile.Domain.Copy.Followers.Equity.IFollowerEquityValueSourceFactory")
      {
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Copy.Followers.Equity.FollowerEquityValueSourceFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.Domain.Copy.Followers.Equity.IFollowerEquityValueSourceFactory)});
      }
      // Tested second, so a request for ISocketFactory runs one failed comparison against the
      // follower equity factory name before it matches.
      if(serviceType.FullName == "Core.Framework.Extension.Sockets.ISocketFactory")
      {
        // The Core socket contract is served by the Mobile connection implementation as a
        // Single instance. Every consumer of ISocketFactory shares that one
        // factory.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Connection.MobileSocketFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Core.Framework.Extension.Sockets.ISocketFactory)});
      }
      // The contract and its validator share the SizeControl namespace. Only the interface name is
      // tested.
      if(serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.ISizeValidator")
      {
        // PerDependency, so each consumer gets its own validator and any state it holds is not
        // shared between size controls.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Controls.SizeControl.SizeValidator), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Controls.SizeControl.ISizeValidator)});
      }
      // The service lives in a Persistence namespace under the create-order view models, yet it is
      // registered as Single, unlike the PerDependency view models in the same tree.
      if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IStakeDefaultSizeService")
      {
        // The array lists just the interface, so StakeDefaultSizeService cannot be requested under
        // its class name through this entry.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.StakeDefaultSizeService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IStakeDefaultSizeService)});
      }
      // Reached when none of the four names above matched.
      return EmptyArray;
    }
    
    /// <summary>
    /// Two Single services followed by two PerDependency view models. Each entry lists exactly one
    /// contract, and that contract is the interface that is tested.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations419(System.Type serviceType)
    {
      // The contract and its implementation are both in Mobile.Domain.Copy.Followers, unlike the
      // follower equity factory, whose implementation is in Infrastructure.
      if(serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerParentAccountParametersInitService")
      {
        // Single with Owned.ByContainer. A consumer of this init service gets the instance held
        // for every other consumer rather than a new one.
        return CreateRegistrations( typeof(global::Mobile.Domain.Copy.Followers.FollowerParentAccountParametersInitService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.Domain.Copy.Followers.IFollowerParentAccountParametersInitService)});
      }
      // The contract name is an Infrastructure type, not a Domain one, so the key and the
      // implementation share the Mobile.Infrastructure.Pushes namespace.
      if(serviceType.FullName == "Mobile.Infrastructure.Pushes.IPushSystemBootstrapper")
      {
        // Single with Owned.ByContainer, so one PushSystemBootstrapper serves every request for
        // IPushSystemBootstrapper.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Pushes.PushSystemBootstrapper), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.Infrastructure.Pushes.IPushSystemBootstrapper)});
      }
      // A tutorial step view model, keyed on its interface in the StepViewModels namespace.
      if(serviceType.FullName == "Mobile.ViewModels.Tutorial.StepViewModels.IStartStepViewModel")
      {
        // PerDependency with Owned.Externally, so each request for the start step produces a
        // separate view model.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Tutorial.StepViewModels.StartStepViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Tutorial.StepViewModels.IStartStepViewModel)});
      }
      // A menu item view model for the copy followers action menu, registered PerDependency like
      // the other view models.
      if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.IRemoveFundsMenuItemViewModel")
      {
        // Only IRemoveFundsMenuItemViewModel is listed, so the concrete menu item class itself is
        // not served here.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.RemoveFundsMenuItemViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.IRemoveFundsMenuItemViewModel)});
      }
      // Reached when none of the four names in this method matched.
      return EmptyArray;
    }
    
    /// <summary>
    /// Two Single factories and one PerDependency view model. Only the last entry lists more than
    /// one contract.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations420(System.Type serviceType)
    {
      // The contract is in Common.Domain.Timers and the implementation in
      // Common.Infrastructure.Timers. The string follows the contract's namespace.
      if(serviceType.FullName == "Common.Domain.Timers.IActiveStateMainThreadTimerFactory")
      {
        // Single with Owned.ByContainer, so the timer factory is shared by every consumer that
        // asks for it.
        return CreateRegistrations( typeof(global::Common.Infrastructure.Timers.ActiveStateMainThreadTimerFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Common.Domain.Timers.IActiveStateMainThreadTimerFactory)});
      }
      // The header view model factory is Single, while the view models it is named after are
      // PerDependency elsewhere in this class.
      if(serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeHeaderViewModelFactory")
      {
        // The only served contract is the factory interface, so the factory class is not
        // resolvable by its own name here.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Symbols.Trade.SymbolTradeHeaderViewModelFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Symbols.Trade.ISymbolTradeHeaderViewModelFactory)});
      }
      // A request for MaintenanceModeViewModel runs two failed comparisons, against the timer
      // factory and header factory names, before it matches.
      if(serviceType.FullName == "Mobile.ViewModels.MaintenanceMode.MaintenanceModeViewModel")
      {
        // Keyed on the concrete class, which is also served alongside IMaintenanceModeViewModel.
        // The interface name is not tested here.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.MaintenanceMode.MaintenanceModeViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.MaintenanceMode.IMaintenanceModeViewModel)
                                  , typeof(global::Mobile.ViewModels.MaintenanceMode.MaintenanceModeViewModel)
                                  });
      }
      // Reached when none of the three names above matched, including a request for
      // IMaintenanceModeViewModel.
      return EmptyArray;
    }
    
    /// <summary>
    /// Three Single entries, each serving just the interface that is tested.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations421(System.Type serviceType)
    {
      // The contract and the implementation both live under Mobile.AlgoModel.Indicators, not under
      // a ViewModels or Infrastructure namespace.
      if(serviceType.FullName == "Mobile.AlgoModel.Indicators.ISynchronizeIndicatorLineStylesUIThreadServiceFactory")
      {
        // Single with Owned.ByContainer, so one
        // SynchronizeIndicatorLineStylesUIThreadServiceFactory is shared.
        return CreateRegistrations( typeof(global::Mobile.AlgoModel.Indicators.SynchronizeIndicatorLineStylesUIThreadServiceFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.AlgoModel.Indicators.ISynchronizeIndicatorLineStylesUIThreadServiceFactory)});
      }
      if(serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Swap.ISwapPropertiesConfiguration")
      {
        // A Common contract is resolved to a Mobile localization type. The string keeps the
        // contract's Common namespace, not the implementation's.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Localization.MobileSwapPropertiesConfiguration), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Common.ViewModels.SymbolInfo.Providers.Swap.ISwapPropertiesConfiguration)});
      }
      // Keyed on the chat attachment command factory interface. Its implementation sits in the
      // same Attachments namespace.
      if(serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentCommandFactory")
      {
        // Single with Owned.ByContainer, so commands are obtained from one shared factory.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.ChatAttachmentCommandFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentCommandFactory)});
      }
      // Reached when none of the three names in this method matched.
      return EmptyArray;
    }
    
    /// <summary>
    /// Two PerDependency view models. The second is keyed on its class name and also serves an
    /// interface.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations422(System.Type serviceType)
    {
      // Keyed on the interface of the fluid onboarding item. The implementation shares its
      // namespace.
      if(serviceType.FullName == "Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.IFluidOnBoardingOpenFeaturedBrokersViewModel")
      {
        // PerDependency with Owned.Externally, so each ribbon request builds a new item view
        // model.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.FluidOnBoardingOpenFeaturedBrokersViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.IFluidOnBoardingOpenFeaturedBrokersViewModel)});
      }
      if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Bonuses.BonusesTabViewModel")
      {
        // Keyed on the class name BonusesTabViewModel. The served contracts are
        // IMainBonusesTabViewModel and the class itself, so the interface's name never appears in
        // the check.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Apps.TradeApp.Bonuses.BonusesTabViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.Bonuses.IMainBonusesTabViewModel)
                                  , typeof(global::Mobile.ViewModels.Apps.TradeApp.Bonuses.BonusesTabViewModel)
                                  });
      }
      // Reached for any other name, including IMainBonusesTabViewModel, which the check above does
      // not test.
      return EmptyArray;
    }
    
    /// <summary>
    /// The longest method here, with nine entries. A request for the last name,
    /// IChartDrawingViewModelFactory, runs eight failed comparisons before it matches.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations423(System.Type serviceType)
    {
      // The implementation namespace adds an Implementation segment,
      // Core.Framework.Extension.Implementation.Instrumentation, that the contract's namespace
      // does not have.
      if(serviceType.FullName == "Core.Framework.Extension.Instrumentation.IStopwatchMeasurmentsService")
      {
        // The key keeps the interface's spelling "Measurments", while the implementation class is
        // spelled "Measurements". Renaming one of the two without updating this string breaks the
        // match.
        return CreateRegistrations( typeof(global::Core.Framework.Extension.Implementation.Instrumentation.StopwatchMeasurementsService), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Core.Framework.Extension.Instrumentation.IStopwatchMeasurmentsService)});
      }
      // Second in order, so a request for IMarginMonitor fails only the stopwatch name before
      // returning here.
      if(serviceType.FullName == "Common.Domain.Trading.Positions.IMarginMonitor")
      {
        // The Common margin monitor contract is served by the Mobile TotalMarginMonitor as one
        // shared instance.
        return CreateRegistrations( typeof(global::Mobile.Domain.Trading.TotalMarginMonitor), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Common.Domain.Trading.Positions.IMarginMonitor)});
      }
      // A value source contract that lives in the Infrastructure connection namespace together
      // with its implementation.
      if(serviceType.FullName == "Mobile.Infrastructure.Connection.ValueSources.IUserHasNoTradeAccountsValueSource")
      {
        // Single with Owned.ByContainer, so every consumer reads from one
        // UserHasNoTradeAccountsValueSource.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Connection.ValueSources.UserHasNoTradeAccountsValueSource), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.Infrastructure.Connection.ValueSources.IUserHasNoTradeAccountsValueSource)});
      }
      // The contract is under Mobile.ViewModels.Blotter, but the implementation is under
      // Mobile.Infrastructure.Blotter.Services. Only this string ties the view model contract to
      // its infrastructure implementation.
      if(serviceType.FullName == "Mobile.ViewModels.Blotter.IBlotterErrorDaemon")
      {
        // Single with Owned.ByContainer, so one BlotterErrorDaemon instance serves all requests.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Blotter.Services.BlotterErrorDaemon), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Blotter.IBlotterErrorDaemon)});
      }
      // Both the contract and the implementation are in Mobile.Infrastructure.Blotter.Items.
      if(serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IBlotterItemEqualer")
      {
        // Single with Owned.ByContainer, so one comparer instance is shared.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Blotter.Items.BlotterItemEqualer), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.Infrastructure.Blotter.Items.IBlotterItemEqualer)});
      }
      // A test tool tab view model, keyed on its interface like the other PerDependency view
      // models in this method.
      if(serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents.IStartupPerformanceTestToolCriticalEventsTabViewModel")
      {
        // PerDependency with Owned.Externally, so each request for the tab builds a new view
        // model.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents.StartupPerformanceTestToolCriticalEventsTabViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents.IStartupPerformanceTestToolCriticalEventsTabViewModel)});
      }
      // Keyed on the menu item interface in the LeverageChangeRequest navigation namespace.
      if(serviceType.FullName == "Mobile.ViewModels.Navigation.Items.LeverageChangeRequest.ILeverageChangeRequestMenuItemViewModel")
      {
        // PerDependency with Owned.Externally, and only the interface is listed as a served
        // contract.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Navigation.Items.LeverageChangeRequest.LeverageChangeRequestMenuItemViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Navigation.Items.LeverageChangeRequest.ILeverageChangeRequestMenuItemViewModel)});
      }
      // Both min/max provider contracts sit in Mobile.ViewModels.Chart.Services, yet they are
      // split across two methods and differ in instance kind.
      if(serviceType.FullName == "Mobile.ViewModels.Chart.Services.IIndicatorPanelMinMaxProvider")
      {
        // Single, unlike SpotMinMaxProvider in the next method, which is PerDependency.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Chart.Services.IndicatorPanelMinMaxProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Chart.Services.IIndicatorPanelMinMaxProvider)});
      }
      // Last check in the method, so it is tried only after all eight names above have failed to
      // match.
      if(serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.IChartDrawingViewModelFactory")
      {
        // The factory itself is PerDependency, so each consumer holds a separate factory
        // instance rather than a shared one.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Chart.Panels.Drawings.ChartDrawingViewModelFactory), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Chart.Panels.Drawings.IChartDrawingViewModelFactory)});
      }
      // Reached when none of the nine names in this method matched.
      return EmptyArray;
    }
    
    /// <summary>
    /// One Single factory and two PerDependency types, each serving only the interface it is keyed
    /// on.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations424(System.Type serviceType)
    {
      // The daily change factory contract and its implementation share the DailyChange namespace.
      if(serviceType.FullName == "Mobile.ViewModels.DailyChange.IDailyChangeValueSourceViewModelFactory")
      {
        // Single with Owned.ByContainer, so the view models this factory names come from one
        // shared factory.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.DailyChange.DailyChangeValueSourceViewModelFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.DailyChange.IDailyChangeValueSourceViewModelFactory)});
      }
      if(serviceType.FullName == "Mobile.ViewModels.Chart.Services.ISpotMinMaxProvider")
      {
        // PerDependency, so each request gets its own SpotMinMaxProvider, unlike the
        // Single IndicatorPanelMinMaxProvider.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Chart.Services.SpotMinMaxProvider), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Chart.Services.ISpotMinMaxProvider)});
      }
      // A create-order stop-loss view model, keyed on its interface in the CreateOrder namespace.
      if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderStopLossViewModel")
      {
        // PerDependency with Owned.Externally, so each order form request gets its own stop-loss
        // view model.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderStopLossViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderStopLossViewModel)});
      }
      // Reached when none of the three names above matched.
      return EmptyArray;
    }
    
    /// <summary>
    /// Two Single entries, one Common translator and one Mobile domain service.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations425(System.Type serviceType)
    {
      // Unlike the symbol category translator, which serves five contracts, this translator lists
      // only its own interface.
      if(serviceType.FullName == "Common.Infrastructure.Server.Translators.ISymbolDescriptionTranslator")
      {
        // Single with Owned.ByContainer, so the description translator is shared.
        return CreateRegistrations( typeof(global::Common.Infrastructure.Server.Translators.SymbolDescriptionTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Common.Infrastructure.Server.Translators.ISymbolDescriptionTranslator)});
      }
      // The contract and the implementation are both in Mobile.Domain.Copy.Followers.Account.
      if(serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.IParentAccountCheckingService")
      {
        // Single with Owned.ByContainer, so one ParentAccountCheckingService backs all requests.
        return CreateRegistrations( typeof(global::Mobile.Domain.Copy.Followers.Account.ParentAccountCheckingService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.Domain.Copy.Followers.Account.IParentAccountCheckingService)});
      }
      // Reached when neither name in this method matched.
      return EmptyArray;
    }
    
    /// <summary>
    /// Three Single entries, each keyed on and serving one interface.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations426(System.Type serviceType)
    {
      // The contract is in Mobile.Domain.Drawings and the observer in
      // Mobile.Infrastructure.Drawings, under the same FibonacciRetracement.Levels path.
      if(serviceType.FullName == "Mobile.Domain.Drawings.FibonacciRetracement.Levels.IFibonacciLevelsObserver")
      {
        // Single with Owned.ByContainer, so one FibonacciLevelsObserver is shared by every
        // consumer.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Drawings.FibonacciRetracement.Levels.FibonacciLevelsObserver), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.Domain.Drawings.FibonacciRetracement.Levels.IFibonacciLevelsObserver)});
      }
      // A factory contract for blotter details view models, keyed on its Autochartist namespace.
      if(serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Autochartist.IBlotterAutochartistDetailsViewModelFactory")
      {
        // Single with Owned.ByContainer, so the factory is shared, as the other view model
        // factories in this class are.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Blotter.Items.Autochartist.BlotterAutochartistDetailsViewModelFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Blotter.Items.Autochartist.IBlotterAutochartistDetailsViewModelFactory)});
      }
      // Keyed on the notifications factory interface under the StartCopying namespace.
      if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Notifications.IStartCopyingNotificationsFactory")
      {
        // Single with Owned.ByContainer, so one StartCopyingNotificationsFactory serves all
        // requests.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Notifications.StartCopyingNotificationsFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Notifications.IStartCopyingNotificationsFactory)});
      }
      // Reached when none of the three names above matched.
      return EmptyArray;
    }
    
    /// <summary>
    /// Five entries: three PerDependency and two Single. The Single entries are the repository and
    /// the deep link parser.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations427(System.Type serviceType)
    {
      if(serviceType.FullName == "Common.Connection.IProtoMessageMapper")
      {
        // PerDependency with Owned.Externally, so each request builds a new
        // ProtobufMessageMapper.
        return CreateRegistrations( typeof(global::Common.Connection.Implementation.ProtobufMessageMapper), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Common.Connection.IProtoMessageMapper)});
      }
      // The contract is in Common.Domain.Partner, but the implementation is nested deeper, in
      // Common.Infrastructure.Server.Partners.IntroducedTraders.
      if(serviceType.FullName == "Common.Domain.Partner.IIntroducedTradersRepository")
      {
        // Single with Owned.ByContainer, so one introduced traders repository is shared.
        return CreateRegistrations( typeof(global::Common.Infrastructure.Server.Partners.IntroducedTraders.IntroducedTradersRepository), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Common.Domain.Partner.IIntroducedTradersRepository)});
      }
      if(serviceType.FullName == "Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser.IUniversalDeepLinkParser")
      {
        // Single with Owned.ByContainer. Requesting the class UniversalDeepLinkParser by name does
        // not match the interface string above.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser.UniversalDeepLinkParser), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser.IUniversalDeepLinkParser)});
      }
      if(serviceType.FullName == "Mobile.ViewModels.Chart.Targets.ActionSheet.ITradeSideContextFactory")
      {
        // PerDependency, so each request gets a new
        // TradeSideContextFactory.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Chart.Targets.ActionSheet.TradeSideContextFactory), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Chart.Targets.ActionSheet.ITradeSideContextFactory)});
      }
      if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.IStopCopyingCommand")
      {
        // PerDependency, so each requester gets its own StopCopyingCommand
        // instance.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.StopCopyingCommand), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.IStopCopyingCommand)});
      }
      // Reached when none of the five names in this method matched.
      return EmptyArray;
    }
    
    /// <summary>
    /// Five entries. Only the copy active status entry serves more than one contract.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations428(System.Type serviceType)
    {
      // The contract is in Mobile.ViewModels.Threading and the implementation in
      // Mobile.Infrastructure.Threading.
      if(serviceType.FullName == "Mobile.ViewModels.Threading.ICurrentThreadIdProvider")
      {
        // Single with Owned.ByContainer, so every consumer reads thread ids through one
        // CurrentThreadIdProvider.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Threading.CurrentThreadIdProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Threading.ICurrentThreadIdProvider)});
      }
      // Keyed only on the changer contract, yet this registration also lists
      // ICopyActiveStatusReader, so both contracts come from one Single registration of
      // CopyActiveStatusService. A request for the reader's name does not match this check.
      if(serviceType.FullName == "Mobile.Domain.Copy.ICopyActiveStatusChanger")
      {
        // Both listed contracts belong to the Mobile.Domain.Copy namespace, while the
        // implementation is in Infrastructure.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Copy.CopyActiveStatusService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.Domain.Copy.ICopyActiveStatusReader)
                                  , typeof(global::Mobile.Domain.Copy.ICopyActiveStatusChanger)
                                  });
      }
      // The contract and its visibility service share the BalanceLine namespace under Main.
      if(serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IBalanceLineVisibilityService")
      {
        // Single with Owned.ByContainer, so one BalanceLineVisibilityService is shared.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Main.BalanceLine.BalanceLineVisibilityService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Main.BalanceLine.IBalanceLineVisibilityService)});
      }
      // Keyed on the watchlist interface under the TradeApp namespace.
      if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistViewModel")
      {
        // PerDependency with Owned.Externally, so each request for the watchlist builds a new view
        // model.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistViewModel)});
      }
      if(serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalLiveViewModel")
      {
        // The live withdrawal view model has its own contract and registration. The demo one is
        // keyed on IWithdrawalDemoViewModel in another method.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.WithdrawalLiveViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalLiveViewModel)});
      }
      // Reached when none of the five names above matched, including a request for
      // ICopyActiveStatusReader.
      return EmptyArray;
    }
    
    /// <summary>
    /// Five entries: two Single services and three PerDependency types. The last entry is keyed on
    /// a concrete class.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations429(System.Type serviceType)
    {
      // Unlike most entries, the implementation stays in the domain namespace: both types are in
      // Common.Domain.Repositories.Collections.LimitedCapacity.
      if(serviceType.FullName == "Common.Domain.Repositories.Collections.LimitedCapacity.ILimitedCapacityRepositoryItemsFactory")
      {
        // Single with Owned.ByContainer, so one items factory is shared.
        return CreateRegistrations( typeof(global::Common.Domain.Repositories.Collections.LimitedCapacity.LimitedCapacityRepositoryItemsFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Common.Domain.Repositories.Collections.LimitedCapacity.ILimitedCapacityRepositoryItemsFactory)});
      }
      // The initializer contract and its implementation share Mobile.Infrastructure.Persistence.
      if(serviceType.FullName == "Mobile.Infrastructure.Persistence.ICurrentCultureServiceInitializer")
      {
        // Single with Owned.ByContainer, so one CurrentCultureServiceInitializer serves all
        // requests.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Persistence.CurrentCultureServiceInitializer), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Mobile.Infrastructure.Persistence.ICurrentCultureServiceInitializer)});
      }
      if(serviceType.FullName == "Mobile.Infrastructure.Connection.Copy.IReconnectScheduler")
      {
        // PerDependency with Owned.Externally, so each requester gets its own ReconnectScheduler
        // instead of a shared one.
        return CreateRegistrations( typeof(global::Mobile.Infrastructure.Connection.Copy.ReconnectScheduler), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.Infrastructure.Connection.Copy.IReconnectScheduler)});
      }
      // Keyed on the take profit pips range validator interface under Validation.Protection.
      if(serviceType.FullName == "Mobile.ViewModels.Validation.Protection.ITakeProfitPipsRangeValidator")
      {
        // PerDependency with Owned.Externally, so each request builds a new validator.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Validation.Protection.TakeProfitPipsRangeValidator), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Validation.Protection.ITakeProfitPipsRangeValidator)});
      }
      if(serviceType.FullName == "Mobile.ViewModels.Blotter.BlotterAppViewModel")
      {
        // The concrete class is both the key and the only served contract, so no interface
        // resolves to it through this entry.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Blotter.BlotterAppViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Blotter.BlotterAppViewModel)});
      }
      // Reached when none of the five names in this method matched.
      return EmptyArray;
    }
    
    /// <summary>
    /// Three entries. The first serves two contracts and the last is keyed on a concrete class.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations430(System.Type serviceType)
    {
      if(serviceType.FullName == "Common.Infrastructure.Server.Repositories.Deals.IDealsSplitRangeStrategy")
      {
        // One Single instance serves both the deals-specific strategy and the general
        // ISplitRangeStrategy contract, so both names lead to this registration.
        return CreateRegistrations( typeof(global::Common.Infrastructure.Server.Repositories.Deals.DealsSplitRangeStrategy), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Common.Infrastructure.Server.Repositories.Deals.IDealsSplitRangeStrategy)
                                  , typeof(global::Common.Infrastructure.Server.SplitRangeRequester.ISplitRangeStrategy)
                                  });
      }
      // This contract shares the BalanceLine namespace with IBalanceLineVisibilityService, but it
      // is registered PerDependency rather than Single.
      if(serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.ITradingSessionsPageViewModel")
      {
        // PerDependency with Owned.Externally, and only the interface is listed.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Main.BalanceLine.TradingSessionsPageViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Main.BalanceLine.ITradingSessionsPageViewModel)});
      }
      if(serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorTabbedViewModel")
      {
        // Keyed on the concrete class, which is also served alongside
        // IPeriodSelectorTabbedViewModel. The interface name is not tested here.
        return CreateRegistrations( typeof(global::Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorTabbedViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally
                                  , new global::System.Type[]{typeof(global::Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTabbedViewModel)
                                  , typeof(global::Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorTabbedViewModel)
                                  });
      }
      // Reached when none of the three names above matched, including a request for
      // ISplitRangeStrategy or IPeriodSelectorTabbedViewModel.
      return EmptyArray;
    }
    
    /// <summary>
    /// The shortest method here. A request costs at most one string comparison before it returns.
    /// </summary>
    private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations431(System.Type serviceType)
    {
      // This method holds a single entry. Any other name falls through to EmptyArray.
      if(serviceType.FullName == "Common.Domain.Journal.IJournalItemFactory")
      {
        // Contract and factory are both in Common.Domain.Journal. Single with Owned.ByContainer,
        // so one JournalItemFactory is shared.
        return CreateRegistrations( typeof(global::Common.Domain.Journal.JournalItemFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer
                                  , new global::System.Type[]{typeof(global::Common.Domain.Journal.IJournalItemFactory)});
      }
      // Returned for every name other than IJournalItemFactory.
      return EmptyArray;
    }
  }
}
#pragma warning restore
