using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.FromSmallDomain
{
    /// <summary>
    /// The sandbox could not create the algo instance.
    /// </summary>
    [Serializable]
    public class InstanceCreationFailedMessage : Message
    {
        public InstanceCreationFailedMessage(Exception exception)
            : base(MessageStrategyKind.Default)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
