/*
 * Decides whether the live-account leverage info message should show. It shows only when KYC
 * scoring is enabled and the appropriateness test is not a confirmed pass. The value is
 * recalculated whenever the pass value source invalidates, and the subscription is dropped on
 * dispose.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.ProfileManagement;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Login.Live
{
    [Export(InstanceKind.PerDependency, typeof(ICreateLiveAccountLeverageInfoMessageVisibilityValueSource))]
    public class CreateLiveAccountLeverageInfoMessageVisibilityValueSource : ValueSourcePerDependency<bool>,
        ICreateLiveAccountLeverageInfoMessageVisibilityValueSource
    {
        private readonly IKycProfileManagementAppropriatenessPassValueSource _appropriatenessPassValueSource;
		private readonly IBuildConfiguration _buildConfiguration;

        public CreateLiveAccountLeverageInfoMessageVisibilityValueSource(IBuildConfiguration buildConfiguration, 
            IKycProfileManagementAppropriatenessPassValueSource appropriatenessPassValueSource)
            :base(ThreadKind.NotImportant)
        {
            _buildConfiguration = buildConfiguration;
            _appropriatenessPassValueSource = appropriatenessPassValueSource;
			_appropriatenessPassValueSource.Invalidated += OnInvalidated;
		}

		protected override bool CalculateValue()
		{
			if (_buildConfiguration.IsKycScoringEnable)
			{
				// A null pass value shows the message, just as false does.
				return _appropriatenessPassValueSource.Value != true;
			}

			// With scoring off, the message stays hidden whatever the test result.
			return false;
		}

        private void OnInvalidated()
        {
			Invalidate();
        }

		/// <summary>
		/// This is a per-dependency instance, so each owner must dispose it to remove the handler
		/// from the shared pass value source.
		/// </summary>
		public override void Dispose()
		{
			_appropriatenessPassValueSource.Invalidated -= OnInvalidated;
			base.Dispose();
		}
    }
}
