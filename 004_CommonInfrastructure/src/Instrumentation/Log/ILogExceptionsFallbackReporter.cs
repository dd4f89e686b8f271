/*
 * Decides whether an exception must be rethrown immediately, and reports exceptions.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    using System;

    public interface ILogExceptionsFallbackReporter
    {
        bool MustBeRethrownImmediately(Exception exception);

        void Report(Exception exception);
    }
}
