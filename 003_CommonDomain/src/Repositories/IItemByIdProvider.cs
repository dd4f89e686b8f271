/*
 * Fetches an item asynchronously by numeric id, with extended readiness status.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;

namespace Common.Domain.Repositories
{
    public interface IItemByIdProvider<TItem> : IReadyStatusProviderExtended
    {
        Task<TItem> TryGetAsync(long id);
    }
}
