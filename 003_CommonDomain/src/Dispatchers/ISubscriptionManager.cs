/*
 * Adds and removes callback wrappers keyed by message Type and lists the wrappers for one type;
 * the manager is disposable.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Callbacks;

namespace Common.Domain.Dispatchers
{
	public interface ISubscriptionManager : IDisposable
    {
        void AddCallback(Type type, ICallbackWrapper callbackWrapper);

        void RemoveCallback(Type type, ICallbackWrapper callbackWrapper);

        /// <summary>
        /// Lookup uses the same Type key that AddCallback and RemoveCallback take.
        /// </summary>
        IEnumerable<ICallbackWrapper> GetCallbacks(Type messageType);
    }
}
