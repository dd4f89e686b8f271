/*
 * Tracks handed-out disposable tokens and raises LastTokenDisposed when a disposal leaves none
 * outstanding. Each CreateToken call adds a new token to the set, and that token's Dispose removes
 * it again through the private RemoveToken. The set takes no lock, so concurrent calls need
 * synchronization from outside.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;

namespace Core.Framework.Extension.Disposables
{
    public class DisposableTokensCounter
    {
        private readonly HashSet<IDisposable> _tokens = new HashSet<IDisposable>();

        public bool HasUndisposedTokens => _tokens.Count > 0;

        public event Action LastTokenDisposed;

        public IDisposable CreateToken()
        {
            var token = new DisposableToken(this);
            _tokens.Add(token);
            return token;
        }

        private void RemoveToken(IDisposable token)
        {
            _tokens.Remove(token);

            if (_tokens.Count == 0)
                LastTokenDisposed.Raise();
        }

        private class DisposableToken : IDisposable
        {
            private readonly DisposableTokensCounter _counter;

            public DisposableToken(DisposableTokensCounter counter)
            {
                _counter = counter;
            }

            public void Dispose()
            {
                _counter.RemoveToken(this);
            }
        }
    }
}
