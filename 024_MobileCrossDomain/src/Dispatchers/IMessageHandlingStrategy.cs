/*
 * Extends IMessageExchanger with a second subscribe and unsubscribe pair for loop handlers, also
 * typed by Message subtype.
 */
using System;
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Dispatchers
{
    public interface IMessageHandlingStrategy : IMessageExchanger
    {
        void SubscribeLoop<T> (Action<T> handler) where T : Message;
        void UnsubscribeLoop<T> (Action<T> handler) where T : Message;
    }
}
