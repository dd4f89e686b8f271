/*
 * Supplies a three-state flag for whether fluid onboarding is available, read from the profile
 * management GUI settings. It is null while those settings are not ready, and otherwise true only
 * when both the section and its fluid onboarding option are enabled. Each IsReadyChanged event
 * invalidates the cached value so that the next read recalculates it.
 */
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.GuiSettings.Model;

namespace Mobile.ViewModels.Settings
{
    [Export(InstanceKind.Single, typeof(IFluidOnBoardingAvailabilityValueSource))]
    public class FluidOnBoardingAvailabilityValueSource : ValueSource<bool?>, IFluidOnBoardingAvailabilityValueSource
    {
        private readonly IGuiSettings<ProfileManagementSettingsSection> _settings;

        public FluidOnBoardingAvailabilityValueSource(IGuiSettings<ProfileManagementSettingsSection> settings)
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

            return _settings.IsReady && _settings.Section.IsEnabled && _settings.Section.IsFluidOnboardingEnabled;
        }
    }
}
