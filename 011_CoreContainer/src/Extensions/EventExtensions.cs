/*
 * Invokes a delegate only when it has subscribers, so raising an event with none attached does
 * nothing.
 */
using System;

namespace Core.Container.Extensions
{
    internal static class EventExtensions
    {
        public static void Raise(this Action handler)
        {
            handler?.Invoke();
        }

        public static void Raise<T>(this Action<T> handler, T parameter)
        {
            handler?.Invoke(parameter);
        }
    }
}
