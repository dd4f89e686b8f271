/*
 * Keeps an alert's email and push notification flags as bindable fields and writes user changes
 * back through the repository. The email flag is loaded from a send-email value source built for
 * the alert, and the push flag from the alert itself. Both reload when the alert raises Updated or
 * the source raises Invalidated. Setting either flag to a value that differs from the alert starts
 * SendNotificationsSettingsOperation, which sends both current flags and then reloads. Whether
 * email can be changed is computed from the logged-in user's confirmed-email state and recomputed
 * on ProfileUpdated.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Common.Domain.CId.EmailAlerts;
using Mobile.Domain.EmailAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Threading;
using Common.ViewModels.Base;
using Common.ViewModels.Threading;
using Common.Domain.Async;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class AlertViewModel : ViewModel, IPushAndEmailAlertViewModel
    {
        private readonly ICIdEmailAlert _alert;
        private readonly ICIdEmailAlertRepository _cIdEmailAlertRepository;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly IMobileThreadSafeField<bool> _isEmailNotificationsEnabled;
        private readonly ICalculatedField<bool> _isEmailNotificationsEnabledChangeable;
        private readonly IMobileThreadSafeField<bool> _isPushNotificationsEnabled;
        private readonly ISendEmailValueSource _sendEmailValueSource;
        private readonly IMobileThreadSafeField<string> _title;
        protected readonly ISingularAsyncOperation SendNotificationsSettingsOperation;
        /// <summary>
        /// True only while UpdateEmailAndPushFlags assigns the email flag, so that assignment is
        /// not taken as a user change and sent back.
        /// </summary>
        private bool _isReloadingFlags;

        public AlertViewModel(
            ICIdEmailAlert alert,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICIdEmailAlertRepository cIdEmailAlertRepository,
            ICIdLoggedInUserService cIdLoggedInUserService,
            ISendEmailValueSourceFactory sendEmailValueSourceFactory,
            string title = null)
        {
            _alert = alert;
            _cIdEmailAlertRepository = cIdEmailAlertRepository;
            _cIdLoggedInUserService = cIdLoggedInUserService;

            _title = MobileThreadSafeFields.CreateMutable(this, title);
            _isEmailNotificationsEnabled = MobileThreadSafeFields.CreateMutable<bool>(this, OnSetIsEmailNotificationsEnabled);
            _isPushNotificationsEnabled = MobileThreadSafeFields.CreateMutable<bool>(this, OnSetIsPushNotificationsEnabled);
            // A missing logged-in user yields false, so the email toggle counts as unchangeable
            // until a user with a confirmed email is present.
            _isEmailNotificationsEnabledChangeable = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsEmailNotificationsEnabledChangeable),
                () => _cIdLoggedInUserService.LoggedInUser?.IsEmailConfirmed ?? false);

            // Both setter callbacks start this one operation, and each run delegates to
            // SendNotificationsSettingsAsync with the cancellation token the operation supplies.
            SendNotificationsSettingsOperation = singularAsyncOperationFactory.Create(SendNotificationsSettingsAsync);

            _sendEmailValueSource = sendEmailValueSourceFactory.Create(_alert);
            _sendEmailValueSource.Invalidated += OnSendEmailValueSourceInvalidated;

            // Alert updates and source invalidations both end in a reload of the flags, while
            // profile updates only recompute the changeable flag.
            _alert.Updated += OnAlertUpdated;
            _cIdLoggedInUserService.ProfileUpdated += CIdLoggedInUserServiceOnProfileUpdated;
            // Loads the starting values after all handlers are attached. The email assignment runs
            // under the reload guard, and the push value equals _alert.SendPush, so neither starts
            // a send here.
            UpdateEmailAndPushFlags();
        }

        public string Title
        {
            get => _title.Get();
            protected set => _title.Set(value);
        }

        public bool IsEmailNotificationsEnabled
        {
            get => _isEmailNotificationsEnabled.Get();
            set => _isEmailNotificationsEnabled.Set(value);
        }

        public bool IsEmailNotificationsEnabledChangeable => _isEmailNotificationsEnabledChangeable.Value;

        public bool IsPushNotificationsEnabled
        {
            get => _isPushNotificationsEnabled.Get();
            set => _isPushNotificationsEnabled.Set(value);
        }

        private void OnSendEmailValueSourceInvalidated()
        {
            UpdateEmailAndPushFlags();
        }

        private void CIdLoggedInUserServiceOnProfileUpdated()
        {
            _isEmailNotificationsEnabledChangeable.Refresh();
        }

        private void OnSetIsEmailNotificationsEnabled(bool latestValue)
        {
            // The email value comes from the value source and need not equal _alert.SendEmail, so
            // without the reload guard a reload could start a send by itself. Outside a reload,
            // only a value differing from the alert starts one.
            if (!_isReloadingFlags && latestValue != _alert.SendEmail)
            {
                SendNotificationsSettingsOperation.Start();
            }
        }

        private void OnSetIsPushNotificationsEnabled(bool latestValue)
        {
            // There is no reload guard here because the reload assigns exactly _alert.SendPush,
            // which makes this comparison false, so nothing is sent.
            if (latestValue != _alert.SendPush)
            {
                SendNotificationsSettingsOperation.Start();
            }
        }

        /// <summary>
        /// Virtual reload hook, called on every alert update and after each completed send. An
        /// override that skips the base call leaves both flags unrefreshed.
        /// </summary>
        protected virtual void UpdateSettings()
        {
            UpdateEmailAndPushFlags();
        }

        protected void OnAlertUpdated()
        {
            UpdateSettings();
        }

        private void UpdateEmailAndPushFlags()
        {
            _isReloadingFlags = true;
            // The finally block clears the guard even if reading the source or the setter throws,
            // so later user changes to the email flag are still sent.
            try
            {
                IsEmailNotificationsEnabled = _sendEmailValueSource.Value;
            }
            finally
            {
                _isReloadingFlags = false;
            }
            IsPushNotificationsEnabled = _alert.SendPush;
        }

        /// <summary>
        /// Sends the current values of both flags together, so a change to one flag also resends
        /// the other as it now stands.
        /// </summary>
        protected virtual async Task SendNotificationsSettingsInternalAsync(IPublicCancellationToken cancellationToken)
        {
            await _cIdEmailAlertRepository.UpdateAsync(
                _alert,
                IsEmailNotificationsEnabled,
                IsPushNotificationsEnabled,
                cancellationToken);
        }

        [SuppressMessage("ReSharper", "AsyncVoidMethod", Justification = "This method is used as delegate. More details here: https://stackoverflow.com/questions/43883798/async-lambda-and-delegate-signature-agreement")]
        private async Task SendNotificationsSettingsAsync(IPublicCancellationToken cancellationToken)
        {
            await SendNotificationsSettingsInternalAsync(cancellationToken);
            // Reloads through UpdateSettings once the write completes. If UpdateAsync throws, this
            // reload is skipped.
            OnAlertUpdated();
        }

        public virtual void Dispose()
        {
            // Handlers are removed before the operation and fields are disposed, so events raised
            // afterwards no longer reach the fields being disposed.
            _cIdLoggedInUserService.ProfileUpdated -= CIdLoggedInUserServiceOnProfileUpdated;
            _alert.Updated -= OnAlertUpdated;
            _sendEmailValueSource.Invalidated -= OnSendEmailValueSourceInvalidated;
            SendNotificationsSettingsOperation.Dispose();
            _title.Dispose();
            _sendEmailValueSource.Dispose();
            _isEmailNotificationsEnabled.Dispose();
            _isPushNotificationsEnabled.Dispose();
        }
    }
}
