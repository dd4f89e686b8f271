/*
 * Contract for exchanging Message objects: handlers subscribe and unsubscribe per Message subtype,
 * messages go out through SendMessage or SendMessageWithResponse, and HandleMessage takes incoming
 * ones, with MessageHandled as the event.
 */
using System;
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Dispatchers
{
    public interface IMessageExchanger
    {
        void Subscribe<T> (Action<T> handler) where T : Message;
        void Unsubscribe<T> (Action<T> handler) where T : Message;

        void SendMessage (Message message);

        /// <summary>
        /// The predicate is optional and defaults to null.
        /// </summary>
        void SendMessageWithResponse<TRequestMessage, TResponseMessage> (
            TRequestMessage requestMessage, Func<TResponseMessage, bool> predicate = null
        ) where TRequestMessage : Message where TResponseMessage : Message;

        void HandleMessage (Message message);
        
        event Action<Message> MessageHandled;
        bool IsForceStopped { get; }
        void ForceStop ();
    }
}
