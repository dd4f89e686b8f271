/*
 * Contract that decides whether a given exception is recognized, returning a bool.
 */
namespace Common.Infrastructure.Instrumentation.ExceptionRecognizer
{
    using System;

    public interface IExceptionRecognizer
    {
        bool IsRecognized(Exception exception);
    }
}
