/*
 * Exposes one field of a KYC profile through caller-supplied delegates. Reads go straight to the
 * profile, writes go through the setter and schedule a postponed save, and validity is read from
 * separate validity information. Its two events forward subscriptions to the Updated events of the
 * profile and of the validity object.
 */
using System;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Equality;

namespace Mobile.ViewModels.Kyc.Properties.ValueAdapters
{
	public class KycProfileValueAdapter<TValue> : IKycProfileValueAdapter<TValue>
	{
		private readonly IKycProfile _kycProfile;
		private readonly IKycProfilePostponedSaveService _kycProfilePostponedSaveService;
		private readonly IKycProfileValidityInformation _validityInformation;
		private readonly Func<IKycProfileValidityInformation, bool> _validityInformationValueGetter;
		private readonly Func<IKycProfile, TValue> _valueGetter;
		private readonly Action<IKycProfile, TValue> _valueSetter;

		public KycProfileValueAdapter(IKycProfile kycProfile,
			IKycProfileValidityInformation validityInformation,
			Func<IKycProfile, TValue> valueGetter,
			Action<IKycProfile, TValue> valueSetter,
			Func<IKycProfileValidityInformation, bool> validityInformationValueGetter,
			IKycProfilePostponedSaveService kycProfilePostponedSaveService)
		{
			_kycProfile = kycProfile;
			_validityInformation = validityInformation;
			_valueGetter = valueGetter;
			_valueSetter = valueSetter;
			_validityInformationValueGetter = validityInformationValueGetter;
			_kycProfilePostponedSaveService = kycProfilePostponedSaveService;
		}

		public TValue Value
		{
			get => _valueGetter(_kycProfile);
			set
			{
				// Compares with the current value via object.Equals, so writing an equal value, or
				// null over null, neither calls the setter nor schedules a save.
				if (Equals(Value, value))
					return;

				_valueSetter(_kycProfile, value);
				_kycProfilePostponedSaveService.PostponedSave();
			}
		}

		/// <summary>
		/// Evaluated at each read and never cached.
		/// </summary>
		public bool IsValid => _validityInformationValueGetter(_validityInformation);

		public event Action ValueUpdatedOnServer
		{
			add => _kycProfile.Updated += value;
			remove => _kycProfile.Updated -= value;
		}

		public event Action IsValidChanged
		{
			add => _validityInformation.Updated += value;
			remove => _validityInformation.Updated -= value;
		}
	}
}
