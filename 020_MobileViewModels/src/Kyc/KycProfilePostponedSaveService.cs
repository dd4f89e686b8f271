/*
 * Lets callers request a profile save without saving at once. PostponedSave only asks the deferred
 * event to raise if needed, and each raise calls the repository's Save. One instance is exported,
 * so every caller shares the same deferred event, created with a three-second minimum delay and a
 * tick limit of five.
 */
using Common.Domain.CId.ProfileManagement;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Extensions;
using System;

namespace Mobile.ViewModels.Kyc
{
	[Export(InstanceKind.Single, typeof(IKycProfilePostponedSaveService))]
	public class KycProfilePostponedSaveService : IKycProfilePostponedSaveService
	{
		public KycProfilePostponedSaveService(IKycProfileRepository kycProfileRepository, IDeferredEventsFactory deferredEventsFactory)
		{
			_kycProfileRepository = kycProfileRepository;
			_saveDeferredEvent = deferredEventsFactory.Create(_minDelay, _maxScheduledTickCount);
			_saveDeferredEvent.Raised += OnPostponedSaveRaised;
		}

		private void OnPostponedSaveRaised()
		{
			// The result of Save is not observed here.
			_kycProfileRepository.Save();
		}

		public void PostponedSave()
		{
			_saveDeferredEvent.RaiseIfNeeded();
		}

		private const int _maxScheduledTickCount = 5;
		private static readonly TimeSpan _minDelay = 3.Seconds();
		private readonly IKycProfileRepository _kycProfileRepository;
		private readonly IDeferredEvent _saveDeferredEvent;
	}
}
