/*
 * Composes the default side menu: it opens a fresh building context, appends blocks in a fixed
 * order and returns the built array. The account block comes first, with deposit, withdrawal,
 * profile activation, leverage change request and tutorial items. It is followed by the base
 * class's main navigation, refer and copy blocks, then a Manage Accounts entry and the settings
 * block. Test tools are appended only when the development-features flag is on, and logout always
 * closes the list. Separators between blocks depend on the strategy held by the building context.
 */
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Framework.Extension.Application.Configuration;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Navigation.Builder;
using Mobile.ViewModels.Navigation.Items;
using Mobile.ViewModels.Navigation.Items.Commands.TestTools;
using Mobile.ViewModels.Navigation.Items.Copy;
using Mobile.ViewModels.Navigation.Items.DepositWithdraw;
using Mobile.ViewModels.Navigation.Items.LeverageChangeRequest;
using Mobile.ViewModels.Navigation.Items.LogLevels;
using Mobile.ViewModels.Navigation.Items.ProfileManagement;
using Mobile.ViewModels.Navigation.Items.Refer;
using Mobile.ViewModels.Navigation.Items.Tutorial;
using Mobile.ViewModels.TestTools.BugTemplate;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.UIThreadPolicyViolation;
using Mobile.ViewModels.Navigation.Items.Commands;

namespace Mobile.ViewModels.Navigation.Factory
{
	/// <summary>
	/// Default side-menu composition; the broker variant in the ELRONEX folder lays out its own
	/// blocks. Both share the common blocks and test tools through the abstract base.
	/// </summary>
	public sealed class MenuItemsCollectionFactory : AbstractMenuItemsCollectionFactory, IMenuItemsCollectionFactory
	{
		/// <summary>
		/// Seven fields cover this class's own blocks and switches; the shared block factories are
		/// handed to the base.
		/// </summary>
		private readonly IFactory<IActivateProfileMenuItemViewModel> _activateProfileMenuItemViewModelFactory;
		private readonly IFactory<IDepositMenuItemViewModel> _depositMenuItemViewModelFactory;
		private readonly IFactory<ILeverageChangeRequestMenuItemViewModel> _leverageChangeRequestMenuItemViewModelFactory;
		private readonly IMenuItemsCollectionBuilder _menuItemsCollectionBuilder;
		private readonly IFactory<ITutorialMenuItemViewModel> _tutorialMenuItemViewModelFactory;
		private readonly IFactory<IWithdrawalMenuItemViewModel> _withdrawalMenuItemViewModelFactory;
		private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;

		/// <summary>
		/// Of the twenty-eight parameters, twenty-one are forwarded to the base in its own order,
		/// which is not the order declared here. Keep positions aligned with the base signature
		/// when adding or removing one.
		/// </summary>
		public MenuItemsCollectionFactory(
			IShowDevelopmentFeatures showDevelopmentFeatures,
			IMenuItemsCollectionBuilder menuItemsCollectionBuilder,
			IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
			IBuildConfiguration buildConfiguration,
			IFactory<ICrashTestWithTimeoutCommand> crashTestWithTimeoutCommandFactory,
			IFactory<ICollectGarbageCommand> collectGarbageCommandFactory,
			IFactory<ICheckRaiseEventWithoutSubscribersCommand> checkRaiseEventWithoutSubscribersCommandFactory,
			IFactory<IInvalidateAuthTokenTestToolCommand> invalidateAuthTokenCommandFactory,
			IFactory<IConnectionSettingsMenuItemViewModel> connectionSettingsMenuItemViewModelFactory,
			IFactory<IMarkMemoryMeasurementEnableCommand> markMemoryMeasurementEnableCommandFactory,
			IFactory<IToggleMemoryMonitorCommand> toggleMemoryMonitorCommandFactory,
			IFactory<IMarkMemoryCommand> markMemoryCommandFactory,
			IFactory<IMemoryReportCommand> memoryReportCommandFactory,
			IFactory<IToggleLogLevelMenuItemViewModel> toggleLogLevelMenuItemViewModelFactory,
			IFactory<ILogoutCommand> logoutCommandFactory,
			IFactory<IDepositMenuItemViewModel> depositMenuItemViewModelFactory,
			IFactory<IWithdrawalMenuItemViewModel> withdrawalMenuItemViewModelFactory,
			IFactory<IActivateProfileMenuItemViewModel> activateProfileMenuItemViewModelFactory,
			IFactory<ILeverageChangeRequestMenuItemViewModel> leverageChangeRequestMenuItemViewModelFactory,
			IFactory<IReferMenuItemViewModel> referMenuItemViewModelFactory,
			IFactory<IBecomeStrategyProviderMenuItemViewModel> becomeStrategyProviderViewModelFactory,
			IFactory<IShowAllFlagsCommand> showAllFlagsCommandFactory,
			IFactory<IToggleChartTestToolsCommand> toggleChartTestToolsCommandFactory,
			IFactory<IThrowAndHandleUnobservedTaskExceptionCommand> throwAndHandleUnobservedTaskExceptionCommandFactory,
			IFactory<ITogglePerformanceMonitorCommand> togglePerformanceMonitorCommandFactory,
			IFactory<ITutorialMenuItemViewModel> tutorialMenuItemViewModelFactory,
			IFactory<IShareBugTemplateLinkCommand> createBugTemplateCommandFactory,
			IFactory<IUIThreadPolicyViolationToggleCommand> uiThreadPolicyViolationToggleCommandFactory)
			: base(
				brokerSpecificStringsProvider,
				buildConfiguration,
				crashTestWithTimeoutCommandFactory,
				collectGarbageCommandFactory,
				checkRaiseEventWithoutSubscribersCommandFactory,
				invalidateAuthTokenCommandFactory,
				connectionSettingsMenuItemViewModelFactory,
				markMemoryMeasurementEnableCommandFactory,
				markMemoryCommandFactory,
				memoryReportCommandFactory,
				toggleLogLevelMenuItemViewModelFactory,
				logoutCommandFactory,
				referMenuItemViewModelFactory,
				becomeStrategyProviderViewModelFactory,
				showAllFlagsCommandFactory,
				toggleChartTestToolsCommandFactory,
				throwAndHandleUnobservedTaskExceptionCommandFactory,
				togglePerformanceMonitorCommandFactory,
				toggleMemoryMonitorCommandFactory,
				createBugTemplateCommandFactory,
				uiThreadPolicyViolationToggleCommandFactory)
		{
			_showDevelopmentFeatures = showDevelopmentFeatures;
			_menuItemsCollectionBuilder = menuItemsCollectionBuilder;
			_depositMenuItemViewModelFactory = depositMenuItemViewModelFactory;
			_withdrawalMenuItemViewModelFactory = withdrawalMenuItemViewModelFactory;
			_activateProfileMenuItemViewModelFactory = activateProfileMenuItemViewModelFactory;
			_leverageChangeRequestMenuItemViewModelFactory = leverageChangeRequestMenuItemViewModelFactory;
			_tutorialMenuItemViewModelFactory = tutorialMenuItemViewModelFactory;
		}

		public IEnumerable<IMenuItemViewModelBase> Create()
		{
			// Each Create starts from an empty context, so the result reflects the state of the
			// factories and flags at this call.
			IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext = _menuItemsCollectionBuilder.Create();

			// Blocks append in call order, so moving a line here moves that block in the menu; the
			// account block is the only one placed before main navigation.
			AddAccountBlock(menuItemsCollectionBuildingContext);
			AddMainNavigationBlock(menuItemsCollectionBuildingContext);
			AddReferBlock(menuItemsCollectionBuildingContext);
			AddCopyBlock(menuItemsCollectionBuildingContext);
			AddManageAccountsBlock(menuItemsCollectionBuildingContext);
			AddSettingsBlock(menuItemsCollectionBuildingContext);

			// Read on each call; with the flag off the test tool blocks are skipped and logout
			// follows settings directly.
			if (_showDevelopmentFeatures.ShowTestTools)
			{
				AddTestToolsBlocks(menuItemsCollectionBuildingContext);
			}

			AddLogoutBlock(menuItemsCollectionBuildingContext);

			// The array is exposed as a sequence, with the items in the order they were added.
			return menuItemsCollectionBuildingContext.Build();
		}

		/// <summary>
		/// Static because it touches only the context. The generic overload constrains the type to
		/// IFullScreenViewModel, so this entry names its target screen by type rather than through
		/// a command and needs no extra dependencies.
		/// </summary>
		private static void AddManageAccountsBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
		{
			menuItemsCollectionBuildingContext
				.AddNavigationItem<ManageAccountsViewModel>(() => MobileStrings.ManageAccounts, MenuIconType.Profile)
				.AddSeparatorIfNeeded();
		}

		/// <summary>
		/// Each factory is asked for an item on every menu build. The five items keep this order
		/// and are followed by at most one separator.
		/// </summary>
		private void AddAccountBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
		{
			menuItemsCollectionBuildingContext
				.AddItem(_depositMenuItemViewModelFactory.Create())
				.AddItem(_withdrawalMenuItemViewModelFactory.Create())
				.AddItem(_activateProfileMenuItemViewModelFactory.Create())
				.AddItem(_leverageChangeRequestMenuItemViewModelFactory.Create())
				.AddItem(_tutorialMenuItemViewModelFactory.Create())
				.AddSeparatorIfNeeded();
		}
	}
}
