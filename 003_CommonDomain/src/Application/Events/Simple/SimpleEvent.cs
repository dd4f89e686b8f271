/*
 * Event with no payload; Raise calls OnEvent on each listener through ForEachListener.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.Application.Events.Simple
{
    public class SimpleEvent : Event<ISimpleEventListener>, 
        ISimpleEvent
    {
        public void Raise()
        {
            ForEachListener(listener => listener.OnEvent());
        }
    }
}
