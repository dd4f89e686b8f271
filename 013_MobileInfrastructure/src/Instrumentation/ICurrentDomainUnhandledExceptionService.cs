/*
 * Exposes an event carrying unhandled exceptions of the current domain.
 */
using System;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Instrumentation
{
    public interface ICurrentDomainUnhandledExceptionService
    {
        event Action<Exception> UnhandledException;
    }
}
