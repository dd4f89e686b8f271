/*
 * Withdrawal entry of the main menu: it sets the funds-management base to the Withdrawal tab, the
 * Withdrawal icon and the localized withdrawal title. Visibility, the external-browser marker and
 * the tap command come from the base.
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
    /// Registered per dependency, so each resolution gets its own item and its own command, unlike
    /// the single-instance deposit item.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IWithdrawalMenuItemViewModel))]
    public sealed class WithdrawalMenuItemViewModel : FundsManagementMenuItemViewModelBase, IWithdrawalMenuItemViewModel
    {
        public override MenuIconType? MenuIconType { get; } = Navigation.MenuIconType.Withdrawal;

        public WithdrawalMenuItemViewModel(IAccountEnvironmentValueSource accountEnvironmentValueSource,
            IFactory<FundsManagementTabKind, IShowFundsManagementCommand> showFundsManagementCommandFactory,
            ICurrentCultureService currentCultureService,
            IGuiSettings<FundsManagementSettingsSection> fundsManagementSettingsSection,
            IBuildConfiguration buildConfiguration) 
            : base(FundsManagementTabKind.Withdrawal,
                accountEnvironmentValueSource,
                showFundsManagementCommandFactory,
                fundsManagementSettingsSection,
                currentCultureService,
                buildConfiguration)
        {
            ThreadAssert.IsMain();
        }
        
        /// <summary>
        /// The base title field reads this through its delegate, so culture changes and OnUpdated
        /// re-read the current localized string.
        /// </summary>
        protected override string FundsManagementTitle => MobileStrings.WithdrawalMenuTitle;
    }
}
