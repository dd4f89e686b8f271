/*
 * Runs the authentication flow and signals its end through Finished; it is disposable.
 */
using System;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine;

public interface ICIdAuthenticationStateMachine : IDisposable
{
    event Action<FinishedEventArgs> Finished;

    void Run();
}
