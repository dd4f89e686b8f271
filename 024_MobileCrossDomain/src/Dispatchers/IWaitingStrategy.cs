/*
 * An IInvokingStrategy that can wait: BeginWait takes a predicate over a Message subtype, EndWait
 * closes it, and IsWaiting reports it.
 */
using System;
using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Threading;

namespace Mobile.CrossDomain.Dispatchers
{
    public interface IWaitingStrategy:IInvokingStrategy
    {
        bool IsWaiting { get; }
        void BeginWait<TMessage>(Func<TMessage, bool> predicate) where TMessage : Message;
        void EndWait();
    }
}
