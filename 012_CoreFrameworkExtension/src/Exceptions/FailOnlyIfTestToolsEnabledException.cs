/*
 * The exception DevFailStaticService throws when test tools are enabled, either carrying a message
 * or wrapping the original failure as its inner exception. The constructor that takes only an
 * inner exception supplies a fixed message pointing to it.
 */
using System;

namespace Core.Framework.Extension.Exceptions
{
    public class FailOnlyIfTestToolsEnabledException : Exception
    {
        public FailOnlyIfTestToolsEnabledException()
        {
        }

        public FailOnlyIfTestToolsEnabledException(string message) : base(message)
        {
        }

        public FailOnlyIfTestToolsEnabledException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public FailOnlyIfTestToolsEnabledException(Exception innerException) : base("See inner exception for details", innerException)
        {
        }
    }
}
