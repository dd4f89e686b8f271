/*
 * Has one parameterless send-if-needed call, plus disposal.
 */
using System;

namespace Common.Infrastructure.Server.Repositories.Lazy
{
    public interface ILazyRepositoryRequestSender : IDisposable
    {
        void SendRequestIfNeeded();
    }
}
