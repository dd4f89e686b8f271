/*
 * Supplies the leverages offered when creating a live account. It starts from the allowed list in
 * the leverage settings and trims it to the failed-test cap when profile management is available
 * and the appropriateness test has not passed. A change in the pass value, in profile management
 * availability, or in the settings invalidates the value so it is calculated again.
 */
using Core.Container.Attributes;
using Common.Domain.GuiSettings;
using Core.GuiSettings.Model;
using Common.Domain.ValueSources;
using Common.Domain.ProfileManagement;

namespace Mobile.ViewModels.Login.Live
{
    [Export(InstanceKind.Single, typeof(ICreateLiveAccountLeveragesValueSource))]
    public class CreateLiveAccountLeveragesValueSource : ValueSource<int[]>, ICreateLiveAccountLeveragesValueSource
    {
        private readonly IAppropriatenessTestLeveragesFilter _appropriatenessTestLeveragesFilter;
        private readonly IKycProfileManagementAppropriatenessPassValueSource _appropriatenessPassValueSource;
        private readonly ICachedGuiSettings<LeveragesSettingsSection> _leveragesSettings;
        private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;

        /// <summary>
        /// A single instance for the whole session, so the subscriptions are never removed.
        /// </summary>
        public CreateLiveAccountLeveragesValueSource(
            IAppropriatenessTestLeveragesFilter appropriatenessTestLeveragesFilter,
            IKycProfileManagementAppropriatenessPassValueSource appropriatenessPassValueSource,
            ICachedGuiSettings<LeveragesSettingsSection> leveragesSettings,
            IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource)
        {
            _appropriatenessTestLeveragesFilter = appropriatenessTestLeveragesFilter;
            _appropriatenessPassValueSource = appropriatenessPassValueSource;
            _leveragesSettings = leveragesSettings;
            _profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;

            _appropriatenessPassValueSource.Invalidated += OnAppropriatenessPassValueSourceInvalidated;
            _profileManagementAvailabilityValueSource.Invalidated += OnProfileManagementAvailabilityValueSourceInvalidated;
            _leveragesSettings.Updated += Invalidate;
        }

        private void OnAppropriatenessPassValueSourceInvalidated()
        {
            Invalidate();
        }

        private void OnProfileManagementAvailabilityValueSourceInvalidated()
        {
            Invalidate();
        }

        /// <summary>
        /// Worked case: allowed [10, 50, 100] with a cap of 50, availability true and pass null or
        /// false gives [10, 50]. With availability false or null, or with pass true, all three come
        /// back unchanged.
        /// </summary>
        protected override int[] CalculateValue()
        {
            // When nothing is filtered, the array read from the section is returned as is.
            var allowedLeverages = _leveragesSettings.Section.AllowedLeverages;
            // Availability must be exactly true, so null counts as unavailable. For the pass
            // value, null counts as not passed.
            if (_profileManagementAvailabilityValueSource.Value == true)
                if (_appropriatenessPassValueSource.Value != true)
                    allowedLeverages = _appropriatenessTestLeveragesFilter.Filter(allowedLeverages);

            return allowedLeverages;
        }
	}
}
