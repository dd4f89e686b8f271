/*
 * Pushes single items through Received, with Activate and Suspend switching its state, and can be
 * disposed.
 */
using System;

namespace Common.Infrastructure.Server.Repositories
{
    public interface IFrontendPumpSource<out TDomainObject> : IDisposable
    {
        event Action<TDomainObject> Received;
        void Activate();
        void Suspend();
    }
}
