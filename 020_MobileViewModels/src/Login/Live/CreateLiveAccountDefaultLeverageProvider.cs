/*
 * Picks the default leverage for a new live account. With KYC scoring enabled, it uses the
 * appropriateness-test cap that matches whether the test passed. Otherwise it falls back to the
 * stored leverage when that is positive, and to null when it is not.
 */
using Core.Container.Attributes;
using Common.Domain.Application.Configuration;
using Common.Domain.ProfileManagement;

namespace Mobile.ViewModels.Login.Live
{
    [Export(InstanceKind.Single, typeof(ICreateLiveAccountDefaultLeverageProvider))]
    public class CreateLiveAccountDefaultLeverageProvider : ICreateLiveAccountDefaultLeverageProvider
    {
        private readonly IKycProfileManagementAppropriatenessPassValueSource _appropriatenessPassValueSource;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICreateLiveAccountPropertiesStorage _createLiveAccountPropertiesStorage;

        public CreateLiveAccountDefaultLeverageProvider(ICreateLiveAccountPropertiesStorage createLiveAccountPropertiesStorage, 
            IKycProfileManagementAppropriatenessPassValueSource appropriatenessPassValueSource, IBuildConfiguration buildConfiguration)
        {
            _createLiveAccountPropertiesStorage = createLiveAccountPropertiesStorage;
            _appropriatenessPassValueSource = appropriatenessPassValueSource;
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>
        /// Recomputed on every read with nothing cached, so a change in the pass value or the
        /// storage shows on the next get.
        /// </summary>
        public int? Leverage
        {
            get
            {
                int? leverage = null;

                // A pass value of null counts as failed, the same as false.
                if (_buildConfiguration.IsKycScoringEnable)
                    leverage = _appropriatenessPassValueSource.Value == true ? AppropriatenessTestLeveragesThresholds.MaxLeverageIfAppropriatenessTestPassed : AppropriatenessTestLeveragesThresholds.MaxLeverageIfAppropriatenessTestFailed;
				
                // This only takes effect when scoring is off, and a stored leverage of zero or
                // less leaves the result null.
                if (!leverage.HasValue && _createLiveAccountPropertiesStorage.Leverage > 0)
                    leverage = _createLiveAccountPropertiesStorage.Leverage;
				
                return leverage;
            }
        }
    }
}
