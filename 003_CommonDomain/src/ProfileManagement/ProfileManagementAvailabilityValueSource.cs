using Common.Domain.GuiSettings;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.GuiSettings.Model;

namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// Taken from the ProfileManagement section of the GUI settings: null until the settings are
    /// loaded, then whether the section is enabled.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IProfileManagementAvailabilityValueSource))]
    public class ProfileManagementAvailabilityValueSource : ValueSource<bool?>, IProfileManagementAvailabilityValueSource
    {
        private readonly IGuiSettings<ProfileManagementSettingsSection> _settings;

        public ProfileManagementAvailabilityValueSource(IGuiSettings<ProfileManagementSettingsSection> settings)
        {
            _settings = settings;

            // A single instance for the whole session, so the subscription is never removed.
            _settings.IsReadyChanged += Invalidate;
        }

        protected override bool? CalculateValue()
        {
            if (!_settings.IsReady)
            {
                return null;
            }

            return _settings.Section.IsEnabled;
        }
    }
}
