using System;

namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Passes each ready change on to a delegate.
    /// </summary>
    public class IsReadyChangedEventListener : IIsReadyChangedListener
    {
        private readonly Action<IReadyStatusProvider> _handler;

        public IsReadyChangedEventListener(Action<IReadyStatusProvider> handler)
        {
            _handler = handler;
        }

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            _handler(sender);
        }
    }
}
