using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Disposables
{
    /// <summary>
    /// Runs the actions given to WhenDisposed, in the order given, on the first Dispose; later
    /// Dispose calls do nothing.
    /// </summary>
    [PublicAPI]
    public class DisposableObject : IDisposable
    {
        private readonly List<Action> _disposeActions = new List<Action>();
        private bool _isDisposed;

        public void WhenDisposed([NotNull] Action disposeAction)
        {
            _disposeActions.Add(disposeAction);
        }

        public void Dispose()
        {
            if (_isDisposed)
                return;

            _isDisposed = true;
            foreach (var disposeAction in _disposeActions)
            {
                disposeAction();
            }

            _disposeActions.Clear();
        }
    }
}
