/*
 * Loads a legal entity by id as a promise that a public cancellation token can cancel.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Account.LegalEntities
{
    public interface ILegalEntitiesRepository : IReadyStatusProviderExtended
    {
        /// <summary>
        /// Takes a non-null id; callers holding the nullable ITradingAccountInfo.LegalEntityId must
        /// check it first.
        /// </summary>
        IPromise<LoadLegalEntityByIdResult> LoadByIdAsync(long legalEntityId, IPublicCancellationToken publicCancellationToken);
    }
}
