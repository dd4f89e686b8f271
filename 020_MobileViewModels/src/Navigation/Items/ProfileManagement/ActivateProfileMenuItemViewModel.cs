/*
 * Menu entry for activating the account profile, with the profile icon and a localized title. Its
 * visibility is a calculated field recomputed whenever the KYC profile is updated or the profile
 * management availability source is invalidated, and each change is relayed as IsVisibleChanged. A
 * tap asks the activate account service to show the submitted dialog or navigate. Dispose removes
 * all three subscriptions, disposes the command and calls base.Dispose.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement;
using Common.Domain.ValueSources;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc;

namespace Mobile.ViewModels.Navigation.Items.ProfileManagement
{
    [Export(InstanceKind.PerDependency, typeof(IActivateProfileMenuItemViewModel))]
    public partial class ActivateProfileMenuItemViewModel : MenuItemViewModelBase, IActivateProfileMenuItemViewModel
    {
        private readonly IActivateAccountService _activateAccountService;
        private readonly ICalculatedField<bool> _isVisible;
        private readonly IKycProfile _kycProfile;
        private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;
        private readonly ICalculatedField<string> _title;


        public ActivateProfileMenuItemViewModel(IActivateAccountService activateAccountService,
            IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource,
            IKycProfile kycProfile,
            ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();

            _activateAccountService = activateAccountService;
            _profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;
            _kycProfile = kycProfile;

            // Created before the subscriptions below, so the refresh handlers they trigger always
            // find the field in place.
            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateVisibility);

            Command = new MobileRelayCommand(Execute);

            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => MobileStrings.FluidOnboardingRibbon_ActivateAccount);

            _isVisible.Changed += RaiseIsVisibleChanged;
            // Both external triggers end in RefreshVisibility, giving visibility a single
            // recompute path; KYC updates attach to it directly, and availability changes reach it
            // through a separate handler.
            _kycProfile.Updated += RefreshVisibility;
            _profileManagementAvailabilityValueSource.Invalidated += OnProfileManagementAvailabilityChanged;
        }


        #region Overrides

        public override bool IsVisible => _isVisible.Value;


        public override event Action IsVisibleChanged;


        public override string Title => _title.Value;


        public override MenuIconType? MenuIconType => Navigation.MenuIconType.Profile;
        #endregion


        #region Override methods

        protected override void OnCurrentCultureChanged()
        {
            _title.Refresh();
        }


        private void OnProfileManagementAvailabilityChanged()
        {
            RefreshVisibility();
        }


        private void RaiseIsVisibleChanged()
        {
            IsVisibleChanged.Raise();
        }


        private void RefreshVisibility()
        {
            _isVisible.Refresh();
        }


        /// <summary>
        /// Which of the two happens is decided by the activate account service, not here.
        /// </summary>
        private void Execute()
        {
            _activateAccountService.ShowSubmittedDialogOrNavigate();
        }


        public override void Dispose()
        {
            // Handlers are removed as the same set that was added, so no source keeps a reference
            // to the item once it is disposed.
            _isVisible.Changed -= RaiseIsVisibleChanged;
            _kycProfile.Updated -= RefreshVisibility;
            _profileManagementAvailabilityValueSource.Invalidated -= OnProfileManagementAvailabilityChanged;

            Command?.Dispose();

            base.Dispose();
        }
        #endregion
    }
}
