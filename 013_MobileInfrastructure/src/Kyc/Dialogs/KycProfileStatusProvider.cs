/*
 * Tracks the current user's KYC profile status and compares it with the status last stored for
 * that user. A change is reported only while the repository is ready and the app is in the
 * foreground. On profile updates, app activation and readiness changes, it stores a differing
 * status and raises Changed, but only when some status had been stored before, so the first status
 * seen for a user is recorded silently. Readiness comes from the ReadyStatusWrapper base, built
 * around the repository.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Extensions;
using Common.Domain.ProfileManagement.Enums;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Application.States;
using Mobile.ViewModels.Kyc.Dialogs;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
    [Export(InstanceKind.Single, typeof(IKycProfileStatusProvider))]
    public class KycProfileStatusProvider : ReadyStatusWrapper, IKycProfileStatusProvider
    {
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IKycProfile _kycProfile;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IProfileStatusStorage _profileStatusStorage;

        public KycProfileStatusProvider(IKycProfileRepository kycProfileRepository,
            IProfileStatusStorage profileStatusStorage,
            IForegroundApplicationState foregroundApplicationState,
            IPrivateCancellationTokenFactory cancellationTokenFactory) : base(kycProfileRepository)
        {
            _profileStatusStorage = profileStatusStorage;
            _foregroundApplicationState = foregroundApplicationState;
            // The profile object is taken once, and its Updated event drives the persistence
            // below.
            _kycProfile = kycProfileRepository.KycProfile;
            _privateCancellationToken = cancellationTokenFactory.Create();
            _kycProfile.Updated += TryPersistNewStatus;
            _foregroundApplicationState.Activated += TryPersistNewStatus;
            // Records a first status at construction when nothing is stored yet for the current
            // user.
            TryStoreStatusInitial();
        }

        public Status Status
        {
            get
            {
                if (this.IsNotReady())
                {
                    throw new InvalidOperationException("KycProfileStatusProvider is not ready");
                }

                return _kycProfile.Status;
            }
        }

        public void StoreStatus()
        {
            _profileStatusStorage.TryStoreStatus(_kycProfile.Status);
        }

        public bool IsStatusChanged
        {
            get
            {
                // Outside these conditions no change is reported, so an update that arrives in the
                // background is picked up when Activated fires.
                if (IsReady && _foregroundApplicationState.IsActive)
                {
                    // A null stored status compares unequal to any status, so a user with nothing
                    // stored counts as changed.
                    return _kycProfile.Status != _profileStatusStorage.GetStatus();
                }

                return false;
            }
        }

        public event Action Changed;

        private void TryStoreStatusInitial()
        {
            if (IsStatusChanged)
            {
                // Only fills an empty slot. A differing stored value is left unchanged, so the
                // change can still be detected later.
                if (_profileStatusStorage.GetStatus() == null)
                {
                    StoreStatus();
                }
            }
        }

        protected override void OnBeforeIsReadyChangedRaised()
        {
            base.OnBeforeIsReadyChangedRaised();

            // Runs inside the base's hook that fires before readiness-change listeners are raised.
            TryPersistNewStatus();
        }

        private void TryPersistNewStatus()
        {
            if (!IsStatusChanged)
            {
                return;
            }

            // Read before storing, because after StoreStatus it is no longer null. Example: stored
            // null and profile Submitted means store and stay silent; stored Submitted and profile
            // Validated means store and raise.
            var raise = _profileStatusStorage.GetStatus() != null;
            StoreStatus();
            TryRaiseChanged(raise);
        }

        private void TryRaiseChanged(bool raise)
        {
            if (raise)
            {
                Changed.Raise();
            }
        }

        public override void Dispose()
        {
            _kycProfile.Updated -= TryPersistNewStatus;
            _foregroundApplicationState.Activated -= TryPersistNewStatus;
            // Cancels the private token created in the constructor, alongside detaching both
            // handlers.
            _privateCancellationToken.TryCancel();
            base.Dispose();
        }
    }
}
