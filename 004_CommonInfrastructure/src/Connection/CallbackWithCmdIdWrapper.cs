using System;
using Core.Framework.Extension.Callbacks;

namespace Common.Infrastructure.Connection
{
	/// <summary>
	/// Lets typed response callbacks sit in one list. Two wrappers are equal when they wrap equal
	/// callbacks, so a fresh wrapper can find and remove a registered one.
	/// </summary>
	public class CallbackWithCmdIdWrapper<TResponse> : ICallbackWithCmdIdWrapper
	{
		private readonly Action<TResponse, string> _callback;

		public CallbackWithCmdIdWrapper(Action<TResponse, string> callback)
		{
			_callback = callback;
		}

		public void Invoke(object response, string cmdId)
		{
			_callback((TResponse)response, cmdId);
		}

		public override bool Equals(object obj)
		{
			return obj is CallbackWithCmdIdWrapper<TResponse> other && Equals(_callback, other._callback);
		}

		public override int GetHashCode()
		{
			return _callback == null ? 0 : _callback.GetHashCode();
		}
	}
}
