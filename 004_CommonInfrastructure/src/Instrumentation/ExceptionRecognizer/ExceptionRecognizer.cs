/*
 * Decides whether an exception matches the configured rules, judged on its innermost base
 * exception. A type rule matches by instance, so derived types count. Otherwise the top parsed
 * stack frame must equal a described method name and the exception type must match exactly.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Application.Exceptions;

namespace Common.Infrastructure.Instrumentation.ExceptionRecognizer
{
    public class ExceptionRecognizer : IExceptionRecognizer
    {
        public ExceptionRecognizer(IStackTraceParser stackTraceParser, IExceptionRecognizerSettingsProvider settingsProvider)
        {
            _stackTraceParser = stackTraceParser;
            _settingsProvider = settingsProvider;
        }

        public bool IsRecognized(Exception exception)
        {
            Exception baseException = exception.GetBaseException();

            if (_settingsProvider.GetExceptions().Any(et => et.IsInstanceOfType(baseException)))
            {
                return true;
            }

            // Uses the outer exception's trace when the base exception has none, for example when
            // it was created but never thrown.
            string stackTrace = baseException.StackTrace ?? exception.StackTrace;
            Type exceptionType = baseException.GetType();

            var methodSignatures = _stackTraceParser.GetMethodsFrom(stackTrace, true);

            IMethodSignature topMethod = methodSignatures.FirstOrDefault();
            // No parsed frames means no description can match, so the result is false instead of a
            // comparison against a missing name.
            if (topMethod == null)
            {
                return false;
            }

            return _settingsProvider.GetExceptionDescriptions().Any(description =>
                description.ExceptionType == exceptionType && description.TopMethodName == topMethod.Name
            );
        }

        private readonly IExceptionRecognizerSettingsProvider _settingsProvider;
        private readonly IStackTraceParser _stackTraceParser;
    }
}
