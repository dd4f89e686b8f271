using Common.Domain.ProfileManagement.Enums;

namespace Mobile.ViewModels.Navigation.Items.ProfileManagement
{
    public partial class ActivateProfileMenuItemViewModel
    {
        /// <summary>
        /// Shown while profile management is available and the profile is not approved yet; a
        /// submitted profile still shows the item, whose command then tells the user so.
        /// </summary>
        private bool CalculateVisibility()
        {
            return _profileManagementAvailabilityValueSource.Value == true
                   && _kycProfile.Status != Status.Validated;
        }
    }
}
