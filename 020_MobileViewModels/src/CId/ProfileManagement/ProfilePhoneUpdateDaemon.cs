/*
 * Saves a phone number to the KYC profile once that is possible. Update stores the number and the
 * current user's id in the shared memento. A save is then tried right away, on each login, and on
 * each readiness change of the profile repository. It goes ahead only when the repository is ready
 * and the logged-in user is the one who entered the number; a different user causes the pending
 * number to be dropped. After a save attempt, whatever its outcome, the memento is cleared.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.CId.ProfileManagement
{
    [Export(InstanceKind.Single, typeof(IProfilePhoneUpdateDaemon))]
    public class ProfilePhoneUpdateDaemon : IProfilePhoneUpdateDaemon
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IKycProfile _kycProfile;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly CIdAuthenticationViewModelMemento _memento;

        public ProfilePhoneUpdateDaemon(CIdAuthenticationViewModelMemento memento, IKycProfile kycProfile,
            IKycProfileRepository kycProfileRepository, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _memento = memento;
            _kycProfile = kycProfile;
            _kycProfileRepository = kycProfileRepository;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
            _kycProfileRepository.IsReadyChanged += OnKycProfileRepositoryIsReadyChanged;
        }

        public void Update(string phoneNumber)
        {
            // Null or empty numbers are ignored, and any number already pending stays in place.
            if (phoneNumber.IsNullOrEmpty())
                return;

            // The owner is captured now so a later attempt can tell whether another user has since
            // logged in.
            _memento.PhoneOwnerId = _cIdMainConnectionStatusProvider.LoggedInUser.NotNull().UserId;
            _memento.PhoneNumber = phoneNumber;
            UpdatePhoneIfNeeded();
        }

        private void OnLoggedIn(CIdLoggedInEventArgs args)
        {
            UpdatePhoneIfNeeded();
        }

        private void OnKycProfileRepositoryIsReadyChanged()
        {
            UpdatePhoneIfNeeded();
        }

        private async void UpdatePhoneIfNeeded()
        {
            // If nothing is pending or the repository is not ready, the memento is kept until the
            // next trigger.
            if (_memento.PhoneOwnerId == null || _kycProfileRepository.IsNotReady())
                return;

            var profileOwnerId = _cIdMainConnectionStatusProvider.LoggedInUser?.UserId;

            // With no user logged in, the number stays pending for the LoggedIn event.
            if (profileOwnerId == null)
                return;

            // Example: user A enters a number, then user B logs in. The ids differ, so A's number
            // is dropped rather than saved to B's profile.
            if (profileOwnerId != _memento.PhoneOwnerId)
            {
                CleanUpMemento();
                return;
            }

            _kycProfile.Phone = _memento.PhoneNumber;
            // A failed save is not thrown here, and the memento is cleared below either way.
            await _kycProfileRepository.Save().AsTaskWithoutException();

            CleanUpMemento();
        }

        private void CleanUpMemento()
        {
            _memento.PhoneOwnerId = null;
            _memento.PhoneNumber = null;
        }

        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
            _kycProfileRepository.IsReadyChanged -= OnKycProfileRepositoryIsReadyChanged;
        }
    }
}
