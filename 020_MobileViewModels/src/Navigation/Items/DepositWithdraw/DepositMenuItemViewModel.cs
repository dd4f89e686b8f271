/*
 * Deposit entry of the main menu: it sets the funds-management base to the Deposits tab, the
 * Deposit icon and the localized deposit title. Visibility, the external-browser marker and the
 * tap command all come from FundsManagementMenuItemViewModelBase.
 */
using Common.Domain.Account;
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.GuiSettings;
using Core.Framework.Extension.Threading.Asserts;
using Core.GuiSettings.Model.FundsManagement;
using Common.ViewModels.Account;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Common.Domain.Application.Configuration;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Navigation.Items.DepositWithdraw
{
    /// <summary>
    /// Registered as a single instance, so consumers of IDepositMenuItemViewModel share one item,
    /// unlike the per-dependency withdrawal item.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IDepositMenuItemViewModel))]
    public sealed class DepositMenuItemViewModel : FundsManagementMenuItemViewModelBase, IDepositMenuItemViewModel
    {
        public override MenuIconType? MenuIconType { get; } = Navigation.MenuIconType.Deposit;

        public DepositMenuItemViewModel(IAccountEnvironmentValueSource accountEnvironmentValueSource,
            IFactory<FundsManagementTabKind, IShowFundsManagementCommand> showFundsManagementCommandFactory,
            ICurrentCultureService currentCultureService,
            IGuiSettings<FundsManagementSettingsSection> fundsManagementSettingsSection,
            IBuildConfiguration buildConfiguration)
            : base(FundsManagementTabKind.Deposits,
                accountEnvironmentValueSource,
                showFundsManagementCommandFactory,
                fundsManagementSettingsSection,
                currentCultureService,
                buildConfiguration)
        {
            ThreadAssert.IsMain();
        }

        /// <summary>
        /// The base title field reads this through its delegate, so a culture change or OnUpdated
        /// picks up the current localized string.
        /// </summary>
        protected override string FundsManagementTitle => MobileStrings.DepositMenuTitle;
    }
}
