/*
 * Raises the Frame event once for each message the dispatcher reports as handled, and RaiseFrame
 * lets callers raise it directly. Dispose detaches from the dispatcher, so handled messages stop
 * producing frames.
 */
using System;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.FrameSource
{
	public class SmallFrameSource : ISmallFrameSource
	{
		readonly IMessageHandlingStrategy _messageDispatcher;

		public SmallFrameSource(IMessageHandlingStrategy messageDispatcher)
		{
			_messageDispatcher = messageDispatcher;
			_messageDispatcher.MessageHandled += OnMessageHandled;
		}

		public event Action Frame;

		void OnMessageHandled(Message message)
		{
			RaiseFrame();
		}

		public void RaiseFrame()
		{
			Frame.Raise();
		}

		public void Dispose()
		{
			_messageDispatcher.MessageHandled -= OnMessageHandled;
		}
	}
}
