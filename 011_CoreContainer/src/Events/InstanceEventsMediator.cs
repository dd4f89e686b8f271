/*
 * Lets creation code announce instance creation through two events: a will-create event carrying
 * the details and a did-create event carrying the type. Raising with no subscribers does nothing,
 * because Raise checks for null.
 */
using System;
using Core.Container.EventArgs;
using Core.Container.Extensions;

namespace Core.Container.Events
{
    public class InstanceEventsMediator : IInstanceEventsMediator
    {
        public void RaiseWillCreateInstance(WillCreateInstanceEventArgs args)
        {
            WillCreateInstance.Raise(args);
        }

        public void RaiseDidCreateInstance(Type type)
        {
            DidCreateInstance.Raise(type);
        }

        public event Action<WillCreateInstanceEventArgs> WillCreateInstance;
        public event Action<Type> DidCreateInstance;
    }
}
