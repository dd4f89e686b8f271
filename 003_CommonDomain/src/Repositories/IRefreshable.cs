/*
 * Anything that can be refreshed on demand with a single call.
 */
namespace Common.Domain.Repositories
{
    public interface IRefreshable
    {
        void Refresh();
    }
}
