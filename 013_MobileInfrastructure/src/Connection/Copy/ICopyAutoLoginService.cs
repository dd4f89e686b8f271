/*
 * Suspends and resumes automatic login, and reports failures through an event that carries the
 * error.
 */
using System;
using Common.Domain.Connection;

namespace Mobile.Infrastructure.Connection.Copy
{
    public interface ICopyAutoLoginService
    {
        void Suspend();
        void Resume();
        
        event Action<Error> LoginFailed;
    }
}
