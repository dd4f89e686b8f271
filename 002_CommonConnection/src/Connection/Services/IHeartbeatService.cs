/*
 * Starts and stops a heartbeat, and exposes whether it is currently started.
 */
namespace Common.Connection.Connection.Services
{
    public interface IHeartbeatService
    {
        bool IsStarted { get; }
        void Start();
        void Stop();
    }
}
