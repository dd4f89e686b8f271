/*
 * A ready status that also offers a Task to await readiness.
 */
using System.Threading.Tasks;

namespace Common.Domain.Application.Ready
{
    public interface IAsyncReadyStatusProvider : IReadyStatusProviderBase
    {
        Task ReadyTask { get; }
    }
}
