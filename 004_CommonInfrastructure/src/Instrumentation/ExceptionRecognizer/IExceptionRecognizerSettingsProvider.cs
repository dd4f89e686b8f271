/*
 * Supplies exception types and exception descriptions as two separate enumerations for exception
 * recognition.
 */
namespace Common.Infrastructure.Instrumentation.ExceptionRecognizer
{
    using System;
    using System.Collections.Generic;

    public interface IExceptionRecognizerSettingsProvider
    {
        IEnumerable<Type> GetExceptions();

        IEnumerable<ExceptionDescription> GetExceptionDescriptions();
    }
}
