/*
 * Computes whether deposits are available from the KYC side as a three-state value. It is null
 * while either input is unknown; otherwise it is true only when fluid onboarding is available and
 * the profile status is Submitted. Changes to either input invalidate the cached value.
 */
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.Extensions;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Kyc.Dialogs;

namespace Mobile.ViewModels.Kyc
{
	[Export(InstanceKind.Single, typeof(IKycProfileDepositAvailabilityValueSource))]
	public class KycProfileDepositAvailabilityValueSource : ValueSource<bool?>, IKycProfileDepositAvailabilityValueSource
	{
		private readonly IFluidOnBoardingAvailabilityValueSource _fluidOnBoardingAvailabilityValueSource;
		private readonly IKycProfileStatusProvider _kycProfile;

		public KycProfileDepositAvailabilityValueSource(
			IFluidOnBoardingAvailabilityValueSource fluidOnBoardingAvailabilityValueSource,
			IKycProfileStatusProvider kycProfile)
		{
			_fluidOnBoardingAvailabilityValueSource = fluidOnBoardingAvailabilityValueSource;
			_kycProfile = kycProfile;

			// A single instance for the whole session, so the subscriptions are never removed.
			_fluidOnBoardingAvailabilityValueSource.Invalidated += Invalidate;
			// Both status changes and readiness changes of the profile cause a recalculation.
			_kycProfile.Changed += Invalidate;
			_kycProfile.IsReadyChanged += Invalidate;
		}

		protected override bool? CalculateValue()
		{
			// Unknown onboarding availability yields null even when the profile is ready.
			if (_fluidOnBoardingAvailabilityValueSource.Value == null)
			{
				return null;
			}
			
			if (_kycProfile.IsNotReady())
			{
				return null;
			}

			// For example, availability true with status Draft gives false, availability false
			// with status Submitted gives false, and only true with Submitted gives true.
			return _fluidOnBoardingAvailabilityValueSource.Value == true && _kycProfile.Status == Status.Submitted;
		}
	}
}
