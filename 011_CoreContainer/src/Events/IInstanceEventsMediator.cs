using System;
using Core.Container.EventArgs;

namespace Core.Container.Events
{
    /// <summary>
    /// Raises the creation events of a container and of all its child scopes.
    /// </summary>
    public interface IInstanceEventsMediator
    {
        void RaiseWillCreateInstance(WillCreateInstanceEventArgs args);
        void RaiseDidCreateInstance(Type type);

        event Action<WillCreateInstanceEventArgs> WillCreateInstance;
        event Action<Type> DidCreateInstance;
    }
}
