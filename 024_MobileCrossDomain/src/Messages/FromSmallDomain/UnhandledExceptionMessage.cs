using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.FromSmallDomain
{
    /// <summary>
    /// An exception no handler in the sandbox caught.
    /// </summary>
    [Serializable]
    public class UnhandledExceptionMessage : Message
    {
        public UnhandledExceptionMessage(Exception exception)
            : base(MessageStrategyKind.Default)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
