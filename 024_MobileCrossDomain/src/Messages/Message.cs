using System;

namespace Mobile.CrossDomain.Messages
{
    /// <summary>
    /// Base of everything the host and the algo sandbox send each other. The strategy kind tells
    /// the dispatcher how to treat the message, e.g. whether it may be handled while a caller waits
    /// for a reply.
    /// </summary>
    [Serializable]
    public abstract class Message
    {
        protected Message(MessageStrategyKind strategy)
        {
            Strategy = strategy;
        }

        public MessageStrategyKind Strategy { get; }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
