/*
 * Runs each incoming message through a handler on the main thread dispatcher, as one queued call
 * per message at Middle priority. Init must store the handler before Invoke is used, or the queued
 * call throws NullReferenceException when the dispatcher runs it. All queued calls share one
 * cancellation token, whose source Dispose passes to CancelAndDispose.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Threading;

namespace Mobile.AlgoModel.Dispatchers
{
	/// <summary>
	/// PerDependency gives each consumer its own instance, and so its own token source.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IBigDispatcherInvokingStrategy))]
	public class MobileBigDispatcherInvokingStrategy : IBigDispatcherInvokingStrategy
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		private readonly System.Threading.CancellationTokenSource _cancellationTokenSource = new System.Threading.CancellationTokenSource();
		private Action<Message> _messageHandler;

		public MobileBigDispatcherInvokingStrategy(IMainThreadDispatcher mainThreadDispatcher)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		public event EventHandler<ExceptionEventArgs> ExecutionError;

		public void Init(Action<Message> messageHandler)
		{
			_messageHandler = messageHandler;
		}

		public void Invoke(Message message)
		{
			_mainThreadDispatcher.ExecuteAsync(() =>
			{
				_messageHandler(message);
			}, DispatcherPriority.Middle, _cancellationTokenSource.Token);
		}

		public void ForceStop()
		{
		}

		public IEnumerable<Message> DequeueAll()
		{
			yield break;
		}

		public void Dispose()
		{
			_cancellationTokenSource.CancelAndDispose();
		}
	}
}
