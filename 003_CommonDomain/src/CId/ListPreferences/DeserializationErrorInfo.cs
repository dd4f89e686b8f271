/*
 * Wraps the exception kept on a PreferenceListEntry whose value could not be deserialized.
 */
using System;

namespace Common.Domain.CId.ListPreferences
{
    public class DeserializationErrorInfo
    {
        public DeserializationErrorInfo(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
