/*
 * Lists agreement types for confirmation, confirms one asynchronously under a cancellation token
 * and raises Confirmed for listeners, with ready status from IReadyStatusProvider.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Common.Domain.AgreementConfirmation;
using Common.Domain.Application.Ready;

using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.AgreementConfirmation
{
	public interface IAgreementConfirmationRepository : IReadyStatusProvider
	{
		IEnumerable<AgreementType> GetAgreementsForConfirmation();
		
		event Action Confirmed;
		
		Task ConfirmAgreementAsync(AgreementType agreementType,
			IPublicCancellationToken cancellationToken);
	}
}
