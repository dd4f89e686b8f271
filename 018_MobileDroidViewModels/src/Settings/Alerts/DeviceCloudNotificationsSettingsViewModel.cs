/*
 * Exposes sound and vibration toggles for device cloud notifications, backed by a settings
 * memento. Each toggle starts from the memento's stored value. Its change callback writes the new
 * value into the memento and asks the persistence service to save. IsVisible reports whether the
 * device settings provider says the settings are available.
 */
using Common.Domain.Persistence;
using Common.ViewModels.Base;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class DeviceCloudNotificationsSettingsViewModel : ViewModel, IDeviceCloudNotificationsSettingsViewModel
    {
        private readonly IDeviceNotificationsSettingsProvider _deviceNotificationsSettingsProvider;
        private readonly IMobileThreadSafeField<bool> _isSoundEnabled;
        private readonly IMobileThreadSafeField<bool> _isVibrationEnabled;
        private readonly IPersistenceService _persistenceService;
        private readonly DeviceCloudNotificationsSettingsMemento _settingsMemento;

        public DeviceCloudNotificationsSettingsViewModel(
            DeviceCloudNotificationsSettingsMemento settingsMemento,
            IPersistenceService persistenceService,
            IDeviceNotificationsSettingsProvider deviceNotificationsSettingsProvider)
        {
            // Construction must happen on the main thread, and ThreadAssert checks this before any
            // field is created.
            ThreadAssert.IsMain();

            _settingsMemento = settingsMemento;
            _persistenceService = persistenceService;
            _deviceNotificationsSettingsProvider = deviceNotificationsSettingsProvider;

            // The memento is read here only for the initial values. After that the fields lead,
            // and the memento is updated from their callbacks.
            _isSoundEnabled = MobileThreadSafeFields.CreateMutable(this, _settingsMemento.IsSoundEnabled, OnIsSoundEnabledChanged);
            _isVibrationEnabled = MobileThreadSafeFields.CreateMutable(this, _settingsMemento.IsVibrationEnabled, OnIsVibrationEnabledChanged);
        }

        public bool IsSoundEnabled
        {
            get => _isSoundEnabled.Get();
            set => _isSoundEnabled.Set(value);
        }

        public bool IsVibrationEnabled
        {
            get => _isVibrationEnabled.Get();
            set => _isVibrationEnabled.Set(value);
        }

        /// <summary>
        /// Read from the provider on every get rather than held in a field.
        /// </summary>
        public bool IsVisible => _deviceNotificationsSettingsProvider.IsSettingsAvailable;

        private void OnIsSoundEnabledChanged(bool latestValue)
        {
            _settingsMemento.IsSoundEnabled = latestValue;
            // The save is started but not awaited, so the setter returns before it finishes; each
            // toggle change triggers its own save.
            _persistenceService.SaveAsync();
        }

        private void OnIsVibrationEnabledChanged(bool latestValue)
        {
            _settingsMemento.IsVibrationEnabled = latestValue;
            _persistenceService.SaveAsync();
        }

        public void Dispose()
        {
            _isSoundEnabled.Dispose();
            _isVibrationEnabled.Dispose();
        }
    }
}
