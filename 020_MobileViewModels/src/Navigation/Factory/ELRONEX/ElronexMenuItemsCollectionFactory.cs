/*
 * Composes the side menu for one broker variant by running a fixed sequence of blocks against a
 * fresh building context and returning the built array. Most blocks come from the abstract base.
 * This class adds its own block, placed after the settings block, which holds a quick-deposit item
 * and a Manage Accounts command. Test tools are included only when the development-features flag
 * is on at the time of the call, and the logout block always comes last. Unlike the default
 * factory, this menu has no leading account block and no separate Manage Accounts block.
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
using Mobile.ViewModels.Navigation.Items.DepositWithdraw.Elronex;
using Mobile.ViewModels.Navigation.Items.LogLevels;
using Mobile.ViewModels.Navigation.Items.Refer;
using Mobile.ViewModels.TestTools.BugTemplate;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.UIThreadPolicyViolation;
using Mobile.ViewModels.Navigation.Items.Commands;

namespace Mobile.ViewModels.Navigation.Factory.ELRONEX
{
	public class ElronexMenuItemsCollectionFactory : AbstractMenuItemsCollectionFactory, IMenuItemsCollectionFactory
	{
		/// <summary>
		/// These four fields cover only what this variant uses itself; every other dependency lives
		/// in the base.
		/// </summary>
		private readonly IFactory<IQuickDepositMenuItemViewModel> _quickDepositViewModelFactory;
		private readonly IMenuItemsCollectionBuilder _menuItemsCollectionBuilder;
		private readonly INavigationCommandFactory _navigationCommandFactory;
		private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;

		/// <summary>
		/// Twenty-one of the twenty-five parameters go straight to the base constructor. They
		/// follow the base's own parameter order, which differs from the order declared here (the
		/// memory monitor toggle factory, for one). A new shared dependency must therefore be
		/// inserted at the matching base position.
		/// </summary>
		public ElronexMenuItemsCollectionFactory(
			IShowDevelopmentFeatures showDevelopmentFeatures,
			IMenuItemsCollectionBuilder menuItemsCollectionBuilder,
			IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
			IFactory<IQuickDepositMenuItemViewModel> quickDepositViewModelFactory,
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
			INavigationCommandFactory navigationCommandFactory,
			IFactory<IReferMenuItemViewModel> referMenuItemViewModelFactory,
			IFactory<IBecomeStrategyProviderMenuItemViewModel> becomeStrategyProviderViewModelFactory,
			IFactory<IShowAllFlagsCommand> showAllFlagsCommandFactory,
			IFactory<IToggleChartTestToolsCommand> toggleChartTestToolsCommandFactory,
			IFactory<IThrowAndHandleUnobservedTaskExceptionCommand> throwAndHandleUnobservedTaskExceptionCommandFactory,
			IFactory<ITogglePerformanceMonitorCommand> togglePerformanceMonitorCommandFactory,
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
			_quickDepositViewModelFactory = quickDepositViewModelFactory;
			_navigationCommandFactory = navigationCommandFactory;
		}

		public IEnumerable<IMenuItemViewModelBase> Create()
		{
			// A new context is created on each call, so repeated calls start from an empty list.
			IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext = _menuItemsCollectionBuilder.Create();

			// Call order is menu order: each block appends to the end of the same context.
			AddMainNavigationBlock(menuItemsCollectionBuildingContext);
			AddReferBlock(menuItemsCollectionBuildingContext);
			AddCopyBlock(menuItemsCollectionBuildingContext);
			AddSettingsBlock(menuItemsCollectionBuildingContext);
			AddElronexSpecificBlock(menuItemsCollectionBuildingContext);

			// Checked on every Create, so the flag's value at the moment the menu is built decides
			// whether test tools appear.
			if (_showDevelopmentFeatures.ShowTestTools)
			{
				AddTestToolsBlocks(menuItemsCollectionBuildingContext);
			}

			AddLogoutBlock(menuItemsCollectionBuildingContext);

			// The array from Build is returned as a sequence, and the context is dropped
			// afterwards.
			return menuItemsCollectionBuildingContext.Build();
		}

		/// <summary>
		/// Manage Accounts here uses an explicit navigation command to
		/// ElronexManageAccountsViewModel rather than AddNavigationItem, which requires a type
		/// implementing IFullScreenViewModel.
		/// </summary>
		private void AddElronexSpecificBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
		{
			// The quick-deposit item comes from its own factory as a finished view model. Manage
			// Accounts is a generic item built from a title function, a navigation command and an
			// icon. The title lambda reads the localized string each time it is invoked, not once
			// here.
			menuItemsCollectionBuildingContext
				.AddItem(_quickDepositViewModelFactory.Create())
				.AddItem(
					() => MobileStrings.ManageAccounts,
					_navigationCommandFactory.Create(typeof (ElronexManageAccountsViewModel)),
					MenuIconType.Profile
				)
				.AddSeparatorIfNeeded();
		}
	}
}
