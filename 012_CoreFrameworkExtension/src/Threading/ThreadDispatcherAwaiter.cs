using System;
using System.Runtime.CompilerServices;

namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// Awaiting a dispatcher goes on with the code after the await on that dispatcher's thread,
	/// always through its queue (Middle priority), even when already there.
	/// </summary>
	public readonly struct ThreadDispatcherAwaiter : INotifyCompletion
	{
		private readonly IThreadDispatcher _dispatcher;

		public ThreadDispatcherAwaiter (IThreadDispatcher dispatcher)
		{
			_dispatcher = dispatcher;
		}

		public bool IsCompleted => false;

		public void OnCompleted (Action continuation)
		{
			_dispatcher.ExecuteAsync (continuation);
		}

		public void GetResult ()
		{
		}
	}
}
