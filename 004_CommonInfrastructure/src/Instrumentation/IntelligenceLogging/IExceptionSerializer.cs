/*
 * Derives a title and a hash-code string from an exception.
 */
namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    using System;

    public interface IExceptionSerializer
    {
        string ComposeTitle(Exception exception);

        string ComposeHashCode(Exception exception);
    }
}
