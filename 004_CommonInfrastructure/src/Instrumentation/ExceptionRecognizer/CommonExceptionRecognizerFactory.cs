/*
 * Assembles an ExceptionRecognizer from a new core-framework stack trace parser and the given
 * settings. Callers decide only which exceptions count as recognized.
 */
namespace Common.Infrastructure.Instrumentation.ExceptionRecognizer
{
    public static class CommonExceptionRecognizerFactory
    {
        public static IExceptionRecognizer Create(IExceptionRecognizerSettingsProvider settingsProvider)
        {
            var stackTraceParser = new Core.Framework.Extension.Implementation.Application.Exceptions.StackTraceParser();
            return new ExceptionRecognizer(stackTraceParser, settingsProvider);
        }
    }
}
