/*
 * Singleton that builds value adapters bound to the repository's KYC profile and validity
 * information, all sharing one postponed-save service.
 */
using System;
using Common.Domain.CId.ProfileManagement;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories
{
	[Export(InstanceKind.Single, typeof(IKycProfileValueAdapterFactory))]
	public class KycProfileValueAdapterFactory : IKycProfileValueAdapterFactory
	{
		private readonly IKycProfilePostponedSaveService _kycProfilePostponedSaveService;
		private readonly IKycProfileRepository _kycProfileRepository;

		public KycProfileValueAdapterFactory(IKycProfileRepository kycProfileRepository,
			IKycProfilePostponedSaveService kycProfilePostponedSaveService)
		{
			_kycProfileRepository = kycProfileRepository;
			_kycProfilePostponedSaveService = kycProfilePostponedSaveService;
		}
		/// <summary>
		/// Reads KycProfile and KycProfileValidityInformation from the repository at each call, so
		/// an adapter keeps the objects that were current when it was created; the getter and
		/// setter select one profile field, and the validity getter selects its flag.
		/// </summary>
		public IKycProfileValueAdapter<TValue> CreateAdapter<TValue>(Func<IKycProfile, TValue> valueGetter, Action<IKycProfile, TValue> valueSetter, Func<IKycProfileValidityInformation, bool> validityInformationValueGetter) => 
			new KycProfileValueAdapter<TValue>(_kycProfileRepository.KycProfile, _kycProfileRepository.KycProfileValidityInformation, valueGetter, valueSetter, validityInformationValueGetter, _kycProfilePostponedSaveService);
	}
}
