/*
 * Android alerts settings tab. The base class receives the trade-account notification,
 * email-confirmation, build configuration and connection status dependencies. This class adds a
 * device cloud notifications settings child created from its factory, which lives as long as the
 * tab and is disposed with it.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Core.Container;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class DroidAlertsSettingsTabViewModel : AlertsSettingsTabViewModelBase, IDroidAlertsSettingsTabViewModel
    {
        public DroidAlertsSettingsTabViewModel(
            IFactory<IDeviceCloudNotificationsSettingsViewModel> generalCloudNotificationsSettingsViewModelFactory,
            IFactory<ICurrentTradeAccountNotificationsSettingsViewModel> currentTradeAccountNotificationsSettingsViewModelFactory,
            IFactory<IEmailConfirmationViewModel> emailConfirmationViewModelFactory,
            IBuildConfiguration buildConfiguration,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider) : base(
            currentTradeAccountNotificationsSettingsViewModelFactory,
            emailConfirmationViewModelFactory,
            buildConfiguration,
            cIdMainConnectionStatusProvider)
        {
            // One child is created per tab instance. The factory is not kept, so the property
            // never changes after construction.
            DeviceCloudNotificationsSettings = generalCloudNotificationsSettingsViewModelFactory.Create();
        }

        public IDeviceCloudNotificationsSettingsViewModel DeviceCloudNotificationsSettings { get; }

        public override void Dispose()
        {
            // The child is disposed before base.Dispose runs.
            DeviceCloudNotificationsSettings.Dispose();
            base.Dispose();
        }
    }
}
