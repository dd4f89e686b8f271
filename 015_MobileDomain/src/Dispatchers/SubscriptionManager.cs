/*
 * Keeps, for each message type, an array of callback wrappers. Writers replace the whole array
 * rather than editing it, so an array returned by GetCallbacks is not changed by later adds or
 * removes. Unknown types yield the shared empty array. Dispose drops every subscription.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Common.Domain.Dispatchers;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Dispatchers
{
	public class SubscriptionManager : ISubscriptionManager
	{
		private readonly ConcurrentDictionary<Type, ICallbackWrapper[]> _subscriptions =
			new ConcurrentDictionary<Type, ICallbackWrapper[]>();

		/// <summary>
		/// Shared zero-length array, returned for unknown types and stored when the last callback
		/// of a type is removed.
		/// </summary>
		private readonly ICallbackWrapper[] _empty = new ICallbackWrapper[0];

		/// <summary>
		/// The new array is swapped in atomically, so concurrent adds on one type are all kept.
		/// The same wrapper added twice is kept twice.
		/// </summary>
		public void AddCallback(Type messageType, ICallbackWrapper callbackWrapper)
		{
			_subscriptions.AddOrUpdate(messageType,
				_ => new[] {callbackWrapper},
				(_, callbacks) =>
				{
					var newCallbacks = new ICallbackWrapper[callbacks.Length + 1];
					callbacks.CopyTo(newCallbacks, 0);
					newCallbacks[newCallbacks.Length - 1] = callbackWrapper;

					return newCallbacks;
				});
		}

		public void RemoveCallback(Type messageType, ICallbackWrapper callbackWrapper)
		{
			if (_subscriptions.TryGetValue(messageType, out var callbacks))
			{
				// Only the one entry at this index is removed, so a wrapper added twice needs two
				// removals.
				var index = callbacks.IndexOf(callbackWrapper);
				if (index < 0 || callbacks.Length == 0) return;

				// The key stays in the dictionary, mapped to the shared empty array.
				if (callbacks.Length == 1)
				{
					_subscriptions[messageType] = _empty;
					return;
				}

				var newCallbacks = new ICallbackWrapper[callbacks.Length - 1];

				// Example: removing b from [a, b, c] finds index 1, copies a into slot 0, then
				// copies one element, c, from index 2 into slot 1, giving [a, c].
				if (index > 0)
					Array.Copy(callbacks, 0, newCallbacks, 0, index);
				if (index < callbacks.Length)
					Array.Copy(callbacks, index + 1, newCallbacks, index, callbacks.Length - index - 1);

				_subscriptions[messageType] = newCallbacks;
			}
		}

		public IEnumerable<ICallbackWrapper> GetCallbacks(Type messageType) =>
			_subscriptions.TryGetValue(messageType, out var callbacks)
				? callbacks
				: _empty;

		public void Dispose() => _subscriptions.Clear();
	}
}
