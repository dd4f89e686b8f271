/*
 * Pairs an exception type with the method name expected on top of its stack trace.
 * ExceptionRecognizer requires an exact type match and an equal name.
 */
using System;

namespace Common.Infrastructure.Instrumentation.ExceptionRecognizer
{
    public class ExceptionDescription
    {
        public Type ExceptionType { get; private set; }
        public string TopMethodName { get; private set; }

        public ExceptionDescription(Type exceptionType, string topMethodName)
        {
            ExceptionType = exceptionType;
            TopMethodName = topMethodName;
        }
    }
}
