/*
 * Runs the given callback on the first Dispose only; later calls return at once, and a null
 * callback makes disposal do nothing. Clearing the field afterwards lets the callback and whatever
 * it captures be collected.
 */
using System;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Disposables
{
    [PublicAPI]
    public sealed class RelayDisposable : IDisposable
    {
        private Action _callback;
        private bool _isDisposed;

        public RelayDisposable([CanBeNull] Action callback)
        {
            _callback = callback;
        }

        public void Dispose()
        {
            if (_isDisposed)
                return;

            _isDisposed = true;
            _callback?.Invoke();
            _callback = null;
        }
    }
}
