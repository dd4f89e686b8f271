using Common.Domain.Application.Ready;

namespace Common.Domain.Repositories
{
    /// <summary>
    /// A repository of server objects: ready once loaded, and loading while a request is running.
    /// </summary>
    public interface IFrontendRepository : IReadyStatusProvider, ILoadingStatusProvider
    {
    }
}
