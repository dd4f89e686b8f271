using System;

namespace Common.Domain.ReferenceCounter
{
    /// <summary>
    /// A handle to a value that nobody else shares: disposing the handle releases the value (and
    /// disposes it if it is disposable), as the last reference of a ReferenceCounter would.
    /// </summary>
    public static class SingleInstanceReferenceWrapper
    {
        public static IRW<TValue> Wrap<TValue>(TValue value)
        {
            return new Reference<TValue>(value);
        }

        private sealed class Reference<TValue> : IRW<TValue>
        {
            private bool _isDisposed;

            public Reference(TValue value)
            {
                Value = value;
            }

            public TValue Value { get; }

            public void Dispose()
            {
                if (_isDisposed)
                {
                    return;
                }

                _isDisposed = true;
                (Value as IDisposable)?.Dispose();
            }
        }
    }
}
