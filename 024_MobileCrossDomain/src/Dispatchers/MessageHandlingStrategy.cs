/*
 * Thin pass-through that forwards every operation to the wrapped IMessageDispatcher. Its
 * MessageHandled accessors attach and detach handlers directly on the dispatcher's event.
 */
using System;
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Dispatchers
{
	public class MessageHandlingStrategy : IMessageHandlingStrategy
	{
		private readonly IMessageDispatcher _messageDispatcher;

		public MessageHandlingStrategy(IMessageDispatcher messageDispatcher)
		{
			_messageDispatcher = messageDispatcher;
		}

		#region IMessageExchange Members

		public event Action<Message> MessageHandled
		{
			add { _messageDispatcher.MessageHandled += value; }
			remove { _messageDispatcher.MessageHandled -= value; }
		}

		#endregion
		public bool IsForceStopped => _messageDispatcher.IsForceStopped;
		public void ForceStop()
		{
			_messageDispatcher.ForceStop();
		}

		/// <summary>
		/// The predicate defaults to null and is passed on unchanged; any filtering of responses is
		/// done by the dispatcher.
		/// </summary>
		public void SendMessageWithResponse<TRequestMessage, TResponseMessage>(TRequestMessage requestMessage, Func<TResponseMessage, bool> predicate = null) where TRequestMessage : Message where TResponseMessage : Message
		{
			_messageDispatcher.SendMessageWithResponse(requestMessage, predicate);
		}

		/// <summary>
		/// Forwards to Subscribe, so the dispatcher cannot tell loop subscriptions from plain ones;
		/// UnsubscribeLoop mirrors this through Unsubscribe.
		/// </summary>
		public void SubscribeLoop<T>(Action<T> handler) where T : Message
		{
			Subscribe(handler);
		}

		public void UnsubscribeLoop<T>(Action<T> handler) where T : Message
		{
			Unsubscribe(handler);
		}

		public void Subscribe<T>(Action<T> handler) where T : Message
		{
      _messageDispatcher.Subscribe(handler);
		}

		public void Unsubscribe<T>(Action<T> handler) where T : Message
		{
			_messageDispatcher.Unsubscribe(handler);
		}

		public void SendMessage(Message message)
		{
			_messageDispatcher.SendMessage(message);
		}

		public void HandleMessage(Message message)
		{
			_messageDispatcher.HandleMessage(message);
		}
	}
}
