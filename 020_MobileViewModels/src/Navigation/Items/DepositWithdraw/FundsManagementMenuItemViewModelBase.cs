/*
 * Shared base for the deposit and withdrawal menu items. A subclass supplies the tab kind, which
 * the injected factory uses to build the tap command, and the localized title through
 * FundsManagementTitle. Visibility follows the build's IsFundsManagementEnabled flag. A calculated
 * field decides whether to show an open-in-external-browser marker, based on the account
 * environment, the embedded deposit/withdrawal setting and the GUI settings section. Changes to
 * that section's readiness or to the account environment refresh the marker; culture changes and
 * OnUpdated refresh the title.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.GuiSettings;
using Common.Domain.Listeners;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Core.GuiSettings.Model.FundsManagement;
using Common.ViewModels.Account;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Navigation.Items.DepositWithdraw
{
    public abstract class FundsManagementMenuItemViewModelBase : MenuItemViewModelBase, IUpdatedEventListener
    {
        private readonly IAccountEnvironmentValueSource _accountEnvironmentValueSource;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IGuiSettings<FundsManagementSettingsSection> _fundsManagementSettingsSection;
        private readonly ICalculatedField<MenuAdditionalIconType?> _menuAdditionalIconTypeField;
        private readonly ICalculatedField<string> _title;

        /// <summary>
        /// Nullable in the signature, but the title delegate suppresses the null check with '!';
        /// the deposit and withdrawal subclasses return localized strings.
        /// </summary>
        protected abstract string? FundsManagementTitle { get; }

        protected FundsManagementMenuItemViewModelBase(FundsManagementTabKind fundsManagementTabKind,
            IAccountEnvironmentValueSource accountEnvironmentValueSource,
            IFactory<FundsManagementTabKind, IShowFundsManagementCommand> showFundsManagementCommandFactory,
            IGuiSettings<FundsManagementSettingsSection> fundsManagementSettingsSection,
            ICurrentCultureService currentCultureService,
            IBuildConfiguration buildConfiguration) 
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();

            _accountEnvironmentValueSource = accountEnvironmentValueSource;
            _fundsManagementSettingsSection = fundsManagementSettingsSection;
            _buildConfiguration = buildConfiguration;
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => FundsManagementTitle!);
            _menuAdditionalIconTypeField = CalculatedFields.CreateCalculatedField(this, nameof(MenuAdditionalIconType), CalculateMenuAdditionalIconType);

            Command = showFundsManagementCommandFactory.Create(fundsManagementTabKind);
            
            _fundsManagementSettingsSection.IsReadyChanged += RefreshMenuAdditionalIconType;
            _accountEnvironmentValueSource.Invalidated += RefreshMenuAdditionalIconType;
        }

        public override string Title => _title.Value;
        public override MenuAdditionalIconType? MenuAdditionalIconType => _menuAdditionalIconTypeField.Value;
        
        /// <summary>
        /// Visibility is read straight from the build configuration rather than from a calculated
        /// field.
        /// </summary>
        public override bool IsVisible => _buildConfiguration.IsFundsManagementEnabled;

        public void OnUpdated()
        {
            _title.Refresh();
        }
        
        public override event Action? IsVisibleChanged;

        protected override void OnCurrentCultureChanged()
        {
            _title.Refresh();
        }
        
        private void RefreshMenuAdditionalIconType() => _menuAdditionalIconTypeField.Refresh();
        
        /// <summary>
        /// Checks run in this order. A Live account shows the marker unless embedded
        /// deposit/withdrawal is enabled. Any other account shows nothing until the settings
        /// section is ready, and then shows the marker only if the demo section asks to open a web
        /// page. For example, Live with embedded enabled gives null, Live without it gives
        /// OpenInExternalBrowser, and a non-Live account whose section is ready but has no
        /// DemoDepositWithdrawal gives null.
        /// </summary>
        private MenuAdditionalIconType? CalculateMenuAdditionalIconType()
        {
            var accountEnvironmentType = _accountEnvironmentValueSource.Value;
            
            if (accountEnvironmentType == EnvironmentType.Live)
            {
                if (_buildConfiguration.EmbeddedDepositWithdrawalConfiguration.IsEnabled)
                {
                    return default;
                }

                return Navigation.MenuAdditionalIconType.OpenInExternalBrowser;
            }

            if (!_fundsManagementSettingsSection.IsReady)
            {
                return default;
            }

            // A missing DemoDepositWithdrawal section counts as false.
            var openWebPage = _fundsManagementSettingsSection.Section.DemoDepositWithdrawal?.OpenWebPage ?? false;

            if (!openWebPage)
            {
                return default;
            }

            return Navigation.MenuAdditionalIconType.OpenInExternalBrowser;
        }

        public override void Dispose()
        {
            // These two unsubscriptions mirror the two subscriptions made in the constructor.
            _fundsManagementSettingsSection.IsReadyChanged -= RefreshMenuAdditionalIconType;
            _accountEnvironmentValueSource.Invalidated -= RefreshMenuAdditionalIconType;
            Command?.Dispose();
            
            base.Dispose();
        }
    }
}
