/*
 * Service state used when a provider throws. Name is fixed to Exception, and StackTrace holds the
 * full exception text.
 */
using System;
using Common.Domain.Application;

namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    internal class ExceptionServiceState : IServiceState
    {
        public ExceptionServiceState(Exception exception)
        {
            Name = "Exception";
            StackTrace = exception.ToString();
        }

        public string StackTrace { get; }

        public string Name { get; }
    }
}
