/*
 * Holds the device-level sound and vibration switches for notifications, both on by default, plus
 * a class map that registers each property with the mapper as a name, getter and setter.
 */
namespace Mobile.ViewModels.Settings.Alerts
{
    using Common.Domain.CId.Account;
    using Common.Domain.Persistence;

    using Core.Mapper.Configuration;

    public class DeviceCloudNotificationsSettingsMemento : IRootMemento
    {
        public bool IsSoundEnabled { get; set; } = true;
        public bool IsVibrationEnabled { get; set; } = true;
    }

    public class DeviceCloudNotificationsSettingsMementoMap : ClassMap<DeviceCloudNotificationsSettingsMemento>
    {
        public DeviceCloudNotificationsSettingsMementoMap()
        {
            // The map key comes from nameof, so renaming a property also changes the key the
            // mapper uses for it.
            Map(nameof(DeviceCloudNotificationsSettingsMemento.IsSoundEnabled),
                t => t.IsSoundEnabled, 
                (t, value) => t.IsSoundEnabled = value);
            
            Map(nameof(DeviceCloudNotificationsSettingsMemento.IsVibrationEnabled),
                t => t.IsVibrationEnabled, 
                (t, value) => t.IsVibrationEnabled = value);
        }
    }
}
