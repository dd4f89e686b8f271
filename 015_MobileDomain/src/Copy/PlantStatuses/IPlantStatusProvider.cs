/*
 * Declares an asynchronous lookup of one plant's status by string id; the result is nullable.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.PlantStatuses
{
    public interface IPlantStatusProvider
    {
        Task<PlantStatus?> GetPlantStatusAsync(string plantId, IPublicCancellationToken cancellationToken);
    }
}
