/*
 * Configures the thread pool through one parameterless call.
 */
namespace Mobile.Infrastructure.Threading
{
    public interface IThreadPoolConfigurator
    {
        void Configure();
    }
}
