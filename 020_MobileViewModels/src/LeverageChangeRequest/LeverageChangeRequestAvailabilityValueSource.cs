/*
 * Computes on the main thread whether leverage change requests are available. The value is true
 * only when profile management is available and the build enables both chat with broker and the
 * leverage request. It invalidates itself whenever the profile-management source invalidates, so
 * the base class recalculates, and Dispose removes that subscription.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.ProfileManagement;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;

namespace Mobile.ViewModels.LeverageChangeRequest
{
    [Export(InstanceKind.Single, typeof(ILeverageChangeRequestAvailabilityValueSource))]
    public class LeverageChangeRequestAvailabilityValueSource : ValueSource<bool>, ILeverageChangeRequestAvailabilityValueSource
    {
        private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;
        
        public LeverageChangeRequestAvailabilityValueSource([NotNull] IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource, [NotNull] IBuildConfiguration buildConfiguration)
                : base(ThreadKind.Main)
        {
            _profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;
            _buildConfiguration = buildConfiguration;
            // This subscription is the only invalidation trigger.
            _profileManagementAvailabilityValueSource.Invalidated += OnProfileManagementAvailabilityValueSourceInvalidated;
        }

        private void OnProfileManagementAvailabilityValueSourceInvalidated()
        {
            Invalidate();
        }

        private readonly IBuildConfiguration _buildConfiguration;

        protected override bool CalculateValue()
        {
            // An absent profile-management value counts as false. For example, profile management
            // true and chat enabled but ShowLeverageRequest false gives false. Build flags are
            // read only at recalculation, so changing them alone causes no invalidation.
            return _profileManagementAvailabilityValueSource.Value.GetValueOrDefault() && _buildConfiguration.IsChatWithBrokerEnabled && _buildConfiguration.ShowLeverageRequest;
        }

        public void Dispose()
        {
            _profileManagementAvailabilityValueSource.Invalidated -= OnProfileManagementAvailabilityValueSourceInvalidated;
        }
    }
}
