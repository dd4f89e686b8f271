/*
 * Builds a state transition around a callback that receives the next connection state.
 */
using System;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public interface IConnectionManagerStateTransitionFactory
    {
        ICopyConnectionStateTransition Create(Action<ICopyConnectionState> moveToStateAction);
    }
}
