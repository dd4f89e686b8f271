/*
 * Declares a ready-status service that requests plant statuses either for one id, as a nullable
 * value, or for many ids at once, as a dictionary keyed by id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.PlantStatuses
{
    public interface IPlantStatusRequestService : IReadyStatusProvider
    {
        Task<PlantStatus?> GetPlantStatusAsync(string plantId, IPublicCancellationToken cancellationToken);
        /// <summary>
        /// Because plantIds is a params array it must be the last parameter, which puts the token
        /// first here, unlike in the single-id method.
        /// </summary>
        Task<Dictionary<string, PlantStatus>> GetPlantStatusesAsync(IPublicCancellationToken cancellationToken, params string[] plantIds);
    }
}
