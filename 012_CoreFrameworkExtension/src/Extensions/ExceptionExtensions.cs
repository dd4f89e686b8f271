/*
 * Helpers for unwrapping and walking exceptions. GetRealException replaces an AggregateException
 * by its base exception and a ReflectionTypeLoadException by a new exception that lists its loader
 * exceptions. EnumerateInnerExceptions lazily walks the InnerException chain, and
 * FindInnerException searches that chain.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace Core.Framework.Extension.Extensions {
    public static class ExceptionExtensions {
        public static Exception GetRealException(this Exception exception) {
            if (exception is AggregateException) {
                return exception.GetBaseException();
            }

            return exception is ReflectionTypeLoadException typeLoadException ? GetLoaderException(typeLoadException) : exception;
        }

        private static Exception GetLoaderException(ReflectionTypeLoadException exception) {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("While trying to load composable parts the following loader exceptions were found: ");
            // Loader exceptions are joined one per line after the heading, and the original
            // exception becomes the inner exception.
            string loaderExceptions = string.Join(Environment.NewLine, exception.LoaderExceptions);
            return new Exception(stringBuilder.AppendLine(loaderExceptions).ToString(), exception);
        }

        public static string GetExceptionDescription(this Exception exception) {
            return exception?.ToString() ?? "The exception is null";
        }

        public static T FindInnerException<T>(this Exception exception) where T : Exception {
            // The walk starts with the exception itself, so the exception is returned when it is
            // already a T; no match gives null.
            return exception.EnumerateInnerExceptions().OfType<T>().FirstOrDefault();
        }

        public static IEnumerable<Exception> EnumerateInnerExceptions(this Exception exception) {
            Exception currentException = exception;

            while (currentException != null) {
                yield return currentException;
                // Only the single InnerException link is followed, and a null start yields an
                // empty sequence.
                currentException = currentException.InnerException;
            }
        }

        public static void ThrowArgumentNullExceptionIfNull(this object parameter, string parameterName) {
            if (parameter == null) {
                throw new ArgumentNullException(parameterName);
            }
        }
    }
}
