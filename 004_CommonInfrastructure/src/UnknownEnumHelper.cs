/*
 * Handles an enum value that a switch does not recognise. With test tools enabled it throws, so
 * the gap shows up in tests; otherwise it logs an error under a logger named after the caller and
 * returns the supplied default.
 */
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure
{
    public static class UnknownEnumHelper
    {
        public static T HandleUnknownEnumValue<T>(
            object value,
            T defaultValue,
            string callerName)
        {
            var message = string.Format(
                "Unknown value {0} of enum {1}",
                value,
                value.GetType());

            if (TestTools.AreEnabled)
            {
                throw new FailOnlyIfTestToolsEnabledException(message);
            }

            LoggerFactory.GetClassLogger(callerName).Error(
                message);

            return defaultValue;
        }
    }
}
