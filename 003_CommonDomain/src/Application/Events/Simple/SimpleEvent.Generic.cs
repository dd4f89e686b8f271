/*
 * Event whose listeners receive one value of type T; Raise passes that value to each listener's
 * OnEvent through ForEachListener.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.Application.Events.Simple
{
    public class SimpleEvent<T> : Event<ISimpleEventListener<T>>, 
        ISimpleEvent<T>
    {
        public void Raise(T value)
        {
            ForEachListener(listener => listener.OnEvent(value));
        }
    }
}
