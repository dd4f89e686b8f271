/*
 * Maps a requested service type to the registration data used to build it. Each
 * GetRegistrationsNNN method compares the requested type's FullName with a fixed set of
 * namespace-qualified names. On the first match, it returns whatever CreateRegistrations produces
 * from four inputs: an implementation type, an InstanceKind, an Owned value and the list of
 * service types that implementation is exposed as. A request that no branch recognises falls
 * through to the shared EmptyArray value. The methods are static, keep no state of their own and
 * never call one another, so the order in which they are called does not change what any of them
 * returns.
 */
namespace Mobile.Infrastructure.Container
{

	public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
	{

		/// <summary>
		/// Handles three names, each mapped to a class in the same namespace. Matching is by
		/// string, not by Type identity, so two distinct Type objects that share a FullName, for
		/// example from two loaded assemblies, both match. A null serviceType throws
		/// NullReferenceException at this first FullName read. A Type whose FullName is null, such
		/// as a generic type parameter, fails every test and reaches EmptyArray.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations179(System.Type serviceType)
		{
			// The string == operator compares ordinally and is case-sensitive, so the literal must
			// equal FullName exactly. A nested type's FullName uses '+' rather than '.' before the
			// nested name, and a literal written with a dot would never match it.
			if (serviceType.FullName == "Common.Domain.Promises.IBackgroundPromiseExecutor")
			{
				// Every Single entry in these methods is paired with Owned.ByContainer, and
				// every PerDependency entry with Owned.Externally. No other combination is
				// used here, so a new entry should follow the same pairing.
				return CreateRegistrations(typeof(Common.Domain.Promises.BackgroundPromiseExecutor), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Domain.Promises.IBackgroundPromiseExecutor) });
			}

			// Worked example: for typeof(Common.Domain.Latency.ILatencyMeasurementFactory), the
			// first test fails and this one succeeds, so the method returns the result for
			// LatencyMeasurementFactory and never reaches the third test.
			if (serviceType.FullName == "Common.Domain.Latency.ILatencyMeasurementFactory")
			{
				// The typeof arguments are checked by the compiler, but the literal above is not.
				// Moving or renaming the interface without editing that literal leaves this branch
				// unreachable, and callers then get EmptyArray instead of an error.
				return CreateRegistrations(typeof(Common.Domain.Latency.LatencyMeasurementFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Domain.Latency.ILatencyMeasurementFactory) });
			}

			// This name lies under Mobile.Domain, while the first two lie under Common.Domain. One
			// method can test names from any namespace.
			if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IUpdateSymbolsInBlotterFilterService")
			{
				return CreateRegistrations(typeof(Mobile.Domain.Blotter.Filter.Update.UpdateSymbolsInBlotterFilterService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.Domain.Blotter.Filter.Update.IUpdateSymbolsInBlotterFilterService) });
			}

			// Reached when none of the three literals equals serviceType.FullName, including when
			// FullName is null.
			return EmptyArray;
		}

		/// <summary>
		/// Handles three names. In two of them, the interface and the class share a namespace. The
		/// second entry does not: the literal and the service list follow the interface's
		/// namespace, not the implementation's.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations180(System.Type serviceType)
		{
			if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.ISymbolSwapTranslator")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.SymbolSwapTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Infrastructure.Server.Symbol.ISymbolSwapTranslator) });
			}

			if (serviceType.FullName == "Common.Domain.Repositories.ICIdGuiSettingsStorage")
			{
				// CIdGuiSettingsStorage lives under
				// Common.Infrastructure.Server.Connection.CId.GuiSettings, while the name tested
				// is the interface under Common.Domain.Repositories. A request for the concrete
				// class name therefore finds nothing here.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.GuiSettings.CIdGuiSettingsStorage), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Domain.Repositories.ICIdGuiSettingsStorage) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IIndicatorPanelTitleCollectionViewModelFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Title.IndicatorPanelTitleCollectionViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Chart.Panels.Title.IIndicatorPanelTitleCollectionViewModelFactory) });
			}

			// Any name other than these three returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles four names, all with the Single and ByContainer pairing.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations181(System.Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Symbols.IDynamicLeverageRepository")
			{
				// Another interface-to-implementation mapping across namespaces: the interface is
				// under Common.Domain.Symbols and DynamicLeverageRepository is under
				// Common.Infrastructure.Server.Symbol.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.DynamicLeverageRepository), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Domain.Symbols.IDynamicLeverageRepository) });
			}

			if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IFilteredStrategyProviderLoader")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.FilteredStrategyProviderLoader), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IFilteredStrategyProviderLoader) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Main.ActionButton.IFloatingActionButtonCommandProvider")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Main.ActionButton.FloatingActionButtonCommandProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Main.ActionButton.IFloatingActionButtonCommandProvider) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Dialogs.IKycDialogService")
			{
				// Like the other entries in this method, the service list holds one entry, and
				// that entry is the interface tested in the condition.
				return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Dialogs.KycDialogService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Kyc.Dialogs.IKycDialogService) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles four names and uses both pairings: two Single entries and two PerDependency
		/// entries.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations182(System.Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Account.ILocalCredentialsAutomaticUpdatingService")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Services.LocalCredentialsAutomaticUpdatingService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Domain.Account.ILocalCredentialsAutomaticUpdatingService) });
			}

			// This name is a concrete class, not an interface. The class is passed as both the
			// implementation and the only service type.
			if (serviceType.FullName == "Mobile.CrossDomain.Wrapper.Indicator.MobileRootIndicatorWrapper")
			{
				// The service list holds only MobileRootIndicatorWrapper itself. A request made
				// through any interface or base type it has therefore does not match in this
				// method.
				return CreateRegistrations(typeof(Mobile.CrossDomain.Wrapper.Indicator.MobileRootIndicatorWrapper), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.CrossDomain.Wrapper.Indicator.MobileRootIndicatorWrapper) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Navigation.IViewModelInitializationService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.ViewModelInitializationService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Navigation.IViewModelInitializationService) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Autochartist.IAutoChartistSymbolAliasesToolbarItemViewModel")
			{
				// Uses the PerDependency and Externally pairing, unlike the Single entries around
				// it in this method.
				return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Items.Autochartist.AutoChartistSymbolAliasesToolbarItemViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Blotter.Items.Autochartist.IAutoChartistSymbolAliasesToolbarItemViewModel) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles three names. The middle one uses the PerDependency and Externally pairing, and
		/// the other two use Single and ByContainer.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations183(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.ValueSources.IUserTimeFormattedValueSourceFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.ValueSources.UserTimeFormattedValueSourceFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.ValueSources.IUserTimeFormattedValueSourceFactory) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.TestTools.ICheckRaiseEventWithoutSubscribersCommand")
			{
				// The interface and the command class share the TestTools namespace. Matching is
				// by that full path, so a same-named interface elsewhere would not match.
				return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.CheckRaiseEventWithoutSubscribersCommand), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.ICheckRaiseEventWithoutSubscribersCommand) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IFollowingStoppedFollowerRepository")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.FollowingStoppedFollowerRepository), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IFollowingStoppedFollowerRepository) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles six names, with a mix of pairings and of one- and two-entry service lists.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations184(System.Type serviceType)
		{
			// Only ISentMessageLogHandler is tested here, even though the registration below also
			// lists IOutboundHandler.
			if (serviceType.FullName == "Common.Connection.Handlers.Outbound.ISentMessageLogHandler")
			{
				// The service list names two types, ISentMessageLogHandler and IOutboundHandler.
				// Because the condition tests only the first, a call whose FullName is
				// IOutboundHandler's name returns EmptyArray from this method.
				return CreateRegistrations(typeof(Common.Connection.Handlers.Outbound.SentMessageLogHandler), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Common.Connection.Handlers.Outbound.ISentMessageLogHandler), typeof(Common.Connection.Connection.Pipelines.IOutboundHandler) });
			}

			if (serviceType.FullName == "Common.Infrastructure.Server.Trading.IStopLossTakeProfitChangeRecordTranslator")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Trading.StopLossTakeProfitChangeRecordTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Infrastructure.Server.Trading.IStopLossTakeProfitChangeRecordTranslator) });
			}

			if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.IAssetLoader")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.AssetLoader), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Infrastructure.Server.Symbol.IAssetLoader) });
			}

			if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IUnknownBlotterItemFactory")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Items.UnknownBlotterItemFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.Infrastructure.Blotter.Items.IUnknownBlotterItemFactory) });
			}

			// The interface sits under Common.Infrastructure, in a state-machine Authenticating
			// namespace, but the implementation is a Mobile.Infrastructure.Account class. The
			// literal follows the interface, not the class.
			if (serviceType.FullName == "Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating.IAutoCreateAccountSuccessHandleStrategyService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Account.MobileAutoCreateAccountSuccessHandleStrategyService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating.IAutoCreateAccountSuccessHandleStrategyService) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Commands.ICommandViewModel")
			{
				// CommandViewModel uses the PerDependency and Externally pairing and is exposed
				// only as ICommandViewModel.
				return CreateRegistrations(typeof(Mobile.ViewModels.Commands.CommandViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Commands.ICommandViewModel) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles four names. Two of the entries list both an interface and a concrete class, and
		/// the two use opposite choices of which one the condition tests.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations185(System.Type serviceType)
		{
			// The condition tests the interface name.
			if (serviceType.FullName == "Common.ViewModels.TradeWatch.Deals.IBuySellViewModel")
			{
				// The service list puts the concrete BuySellViewModel first and the tested
				// interface second. Which name the condition tests is not tied to its position in
				// the list.
				return CreateRegistrations(typeof(Common.ViewModels.TradeWatch.Deals.BuySellViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Common.ViewModels.TradeWatch.Deals.BuySellViewModel), typeof(Common.ViewModels.TradeWatch.Deals.IBuySellViewModel) });
			}

			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.ITradeButtonsTutorialState")
			{
				// Tutorial states are declared in Domain and built from Infrastructure, so the
				// literal follows the Domain namespace. This state uses the PerDependency and
				// Owned.Externally pairing.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons.TradeButtonsTutorialState), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.ITradeButtonsTutorialState) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Commands.IPositionTradingCommandsFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Commands.PositionTradingCommandsFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Commands.IPositionTradingCommandsFactory) });
			}

			// Unlike the BuySellViewModel entry, the name tested here is the concrete class.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.AddFundsViewModel")
			{
				// The service list puts IAddFundsViewModel first and the concrete class second. A
				// request made by the interface's name does not match this condition, so it
				// returns EmptyArray from this method.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.AddFundsViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.IAddFundsViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.AddFundsViewModel) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles two names, both with the Single and ByContainer pairing.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations186(System.Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Repositories.Account.IWhiteLabelFilteredAccountRepository")
			{
				// The condition tests the interface, and the service list holds both the interface
				// and the concrete WhiteLabelFilteredAccountRepository. A request by the concrete
				// name does not match here.
				return CreateRegistrations(typeof(Common.Domain.Repositories.Account.WhiteLabelFilteredAccountRepository), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Domain.Repositories.Account.IWhiteLabelFilteredAccountRepository), typeof(Common.Domain.Repositories.Account.WhiteLabelFilteredAccountRepository) });
			}

			if (serviceType.FullName == "Common.ViewModels.PartnerCenter.IPartnerGroupCalculationService")
			{
				return CreateRegistrations(typeof(Common.ViewModels.PartnerCenter.PartnerGroupCalculationService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.ViewModels.PartnerCenter.IPartnerGroupCalculationService) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles seven names. It includes one three-entry service list and one entry tested by a
		/// concrete class name.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations187(System.Type serviceType)
		{
			// The interface and GuidService are both under Core.Framework.Extension.Guid, so both
			// the literal and the typeof arguments use that namespace.
			if (serviceType.FullName == "Core.Framework.Extension.Guid.IGuidService")
			{
				return CreateRegistrations(typeof(Core.Framework.Extension.Guid.GuidService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Core.Framework.Extension.Guid.IGuidService) });
			}

			if (serviceType.FullName == "Common.Domain.Symbols.Quotes.Vwap.IStakeToVolumeConversionService")
			{
				return CreateRegistrations(typeof(Common.Domain.Symbols.Quotes.Vwap.StakeToVolumeConversionService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Domain.Symbols.Quotes.Vwap.IStakeToVolumeConversionService) });
			}

			if (serviceType.FullName == "Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemViewModelFactory")
			{
				return CreateRegistrations(typeof(Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.ServerTradeStatisticItemViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemViewModelFactory) });
			}

			// The condition tests ITwoStatePopupNotification under
			// Common.ViewModels.Notifications. The implementation, however, is
			// TradeCommandPopupNotification under Common.ViewModels.PopupNotifications.
			if (serviceType.FullName == "Common.ViewModels.Notifications.ITwoStatePopupNotification")
			{
				// The service list has three entries: ITradeCommandNotification,
				// ITwoStatePopupNotification and IPopupNotification from Common.Domain. Only the
				// second is tested above, so requests by the other two names return EmptyArray
				// from this method.
				return CreateRegistrations(typeof(Common.ViewModels.PopupNotifications.TradeCommandPopupNotification), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Common.ViewModels.PopupNotifications.ITradeCommandNotification), typeof(Common.ViewModels.Notifications.ITwoStatePopupNotification), typeof(Common.Domain.PopupNotifications.IPopupNotification) });
			}

			if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IFavoriteStrategyProviderRepository")
			{
				// The interface is under Mobile.Domain.Copy.StrategyProviders and the repository
				// class is under Mobile.Infrastructure.Repositories.Copy.StrategyProviders.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.FavoriteStrategyProviderRepository), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.Domain.Copy.StrategyProviders.IFavoriteStrategyProviderRepository) });
			}

			// This condition tests the concrete ReferTabViewModel, even though IReferTabViewModel
			// comes first in the service list below.
			if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferTabViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferTabViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferTabViewModel), typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferTabViewModel) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Main.FluidOnBoardingRibbon.IFluidOnboardingShowOnCurrentScreenValueSource")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnboardingShowOnCurrentScreenValueSource), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Main.FluidOnBoardingRibbon.IFluidOnboardingShowOnCurrentScreenValueSource) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles three names: two factory interfaces with the Single and ByContainer pairing, and
		/// one concrete view model.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations188(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.ValueSources.IFormattedSizeValueSourceViewModelFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.ValueSources.FormattedSizeValueSourceViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.ValueSources.IFormattedSizeValueSourceViewModelFactory) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.Options.IBlotterFilterOptionViewModelFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Filter.Options.BlotterFilterOptionViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Blotter.Filter.Options.IBlotterFilterOptionViewModelFactory) });
			}

			// SetEquityStopLossViewModel is tested by its concrete name. Its service list holds
			// only itself, so no interface maps to it in this method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.SetEquityStopLossViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.SetEquityStopLossViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.SetEquityStopLossViewModel) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles five names. Four use the PerDependency and Externally pairing, and
		/// ColorAreaFactory uses Single and ByContainer.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations189(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPositionIsNowOpenTutorialState")
			{
				// As with the other tutorial states, the literal and the service type are under
				// Mobile.Domain and the implementation is under Mobile.Infrastructure.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.PositionIsNowOpenTutorialState), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPositionIsNowOpenTutorialState) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Services.Files.Adapters.ITakePhotoAdapter")
			{
				// TakePhotoAdapter and its interface share a namespace. The PerDependency kind is
				// passed for it, as for the menu item and title view models below.
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.Files.Adapters.TakePhotoAdapter), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Services.Files.Adapters.ITakePhotoAdapter) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.LogLevels.IToggleLogLevelMenuItemViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.LogLevels.ToggleLogLevelMenuItemViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Navigation.Items.LogLevels.IToggleLogLevelMenuItemViewModel) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.IColorAreaFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Models.ColorAreaFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Models.IColorAreaFactory) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChart.IStrategyProviderTitleViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.RoiChart.StrategyProviderTitleViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.CopyApp.RoiChart.IStrategyProviderTitleViewModel) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles eight names, the most of any method here, and mixes both pairings and several
		/// namespace layouts.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations190(System.Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Application.Ready.IReadyStatusMonitorFactory")
			{
				return CreateRegistrations(typeof(Common.Domain.Application.Ready.ReadyStatusMonitorFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Domain.Application.Ready.IReadyStatusMonitorFactory) });
			}

			// The tested name is IHangingTrendbarRequestsInfoProvider under Common.Domain.Chart.
			// The class built is HangingTrendbarRequestsTrackingService under
			// Common.Infrastructure.Server.Services.
			if (serviceType.FullName == "Common.Domain.Chart.IHangingTrendbarRequestsInfoProvider")
			{
				// The service list puts IHangingTrendbarRequestsTrackingService first and the
				// tested provider interface second. A request by the first name does not match in
				// this method.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Services.HangingTrendbarRequestsTrackingService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Infrastructure.Server.Services.IHangingTrendbarRequestsTrackingService), typeof(Common.Domain.Chart.IHangingTrendbarRequestsInfoProvider) });
			}

			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFillInKycQuestionnaireTutorialState")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.FillInKycQuestionnaireTutorialState), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFillInKycQuestionnaireTutorialState) });
			}

			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILetsRealizeProfitTutorialState")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.LetsRealizeProfitTutorialState), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILetsRealizeProfitTutorialState) });
			}

			// A Common.Connection interface is mapped to a
			// Mobile.Infrastructure.Connection.Mappings class. The literal must stay the
			// interface's full name even if the Mobile class moves.
			if (serviceType.FullName == "Common.Connection.IProtoMessageTypesProvider")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Mappings.MobileProtoMessageTypesProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Connection.IProtoMessageTypesProvider) });
			}

			if (serviceType.FullName == "Mobile.Infrastructure.Connection.Copy.States.ICopyStateMachine")
			{
				// CopyStateMachine is passed the PerDependency kind and Externally ownership,
				// unlike the Single entries around it.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Copy.States.CopyStateMachine), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.Infrastructure.Connection.Copy.States.ICopyStateMachine) });
			}

			if (serviceType.FullName == "Mobile.Infrastructure.Application.States.IPersistenceServiceSaveOnAppDeactivatedMonitor")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Application.States.PersistenceServiceSaveOnAppDeactivatedMonitor), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.Infrastructure.Application.States.IPersistenceServiceSaveOnAppDeactivatedMonitor) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderMarketRangeViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderMarketRangeViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderMarketRangeViewModel) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles three names. Two use Single and ByContainer, and PickPhotoAdapter uses
		/// PerDependency and Externally.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations191(System.Type serviceType)
		{
			if (serviceType.FullName == "Core.Framework.Extension.Application.Exceptions.IStackTraceParser")
			{
				// The interface is under Core.Framework.Extension.Application.Exceptions, while
				// StackTraceParser is under
				// Core.Framework.Extension.Implementation.Application.Exceptions. Only the
				// interface path appears in the literal.
				return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Application.Exceptions.StackTraceParser), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Core.Framework.Extension.Application.Exceptions.IStackTraceParser) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Services.IShareLinkService")
			{
				// The interface is declared under Mobile.ViewModels.Services, while
				// ShareLinkService comes from Mobile.Infrastructure.Services.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Services.ShareLinkService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Services.IShareLinkService) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Services.Files.Adapters.IPickPhotoAdapter")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.Files.Adapters.PickPhotoAdapter), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Services.Files.Adapters.IPickPhotoAdapter) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

		/// <summary>
		/// Handles six names. Four use PerDependency and Externally, and the availability value
		/// source and drawings factory use Single and ByContainer.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations192(System.Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.ProfileManagement.IProfileManagementAvailabilityValueSource")
			{
				// The interface and ProfileManagementAvailabilityValueSource share the
				// Common.Domain.ProfileManagement namespace.
				return CreateRegistrations(typeof(Common.Domain.ProfileManagement.ProfileManagementAvailabilityValueSource), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Common.Domain.ProfileManagement.IProfileManagementAvailabilityValueSource) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeHeaderViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Trade.SymbolTradeHeaderViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Symbols.Trade.ISymbolTradeHeaderViewModel) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.IDrawingsControllerFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingsControllerFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Chart.NewDrawings.IDrawingsControllerFactory) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Copy.ICopyInvestmentContentViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Items.Copy.CopyInvestmentContentViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Blotter.Items.Copy.ICopyInvestmentContentViewModel) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IStrategyProvidersTabFooterViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.StrategyProvidersTabFooterViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IStrategyProvidersTabFooterViewModel) });
			}

			if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler.IChatAttachmentHandler")
			{
				// The last branch in the file. Like the others, it runs only after every earlier
				// literal in this method has failed to match. Because the literals within a method
				// are all distinct, their order does not change the result.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler.ChatAttachmentHandler), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler.IChatAttachmentHandler) });
			}

			// Any other name returns EmptyArray.
			return EmptyArray;
		}

	}

}
