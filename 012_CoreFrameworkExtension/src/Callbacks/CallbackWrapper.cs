using System;

namespace Core.Framework.Extension.Callbacks
{
	/// <summary>
	/// Wraps a typed callback. Two wrappers of the same delegate are equal, so a wrapper made again
	/// from a handler finds the stored one when the handler is removed.
	/// </summary>
	public class CallbackWrapper<T> : ICallbackWrapper
	{
		private readonly Action<T> _callback;

		public CallbackWrapper(Action<T> callback)
		{
			_callback = callback;
		}

		/// <summary>
		/// The response must be a T; anything else throws InvalidCastException.
		/// </summary>
		public void Invoke(object response)
		{
			_callback((T) response);
		}

		public override bool Equals(object obj)
		{
			return obj is CallbackWrapper<T> other && _callback.Equals(other._callback);
		}

		public override int GetHashCode()
		{
			return _callback.GetHashCode();
		}
	}
}
