/*
 * Registers an error string or an exception, each returning a bool.
 */
namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    using System;

    public interface ICBraltarSpamPreventionService
    {
        bool RegisterError(string error);

        bool RegisterException(Exception exception);
    }
}
