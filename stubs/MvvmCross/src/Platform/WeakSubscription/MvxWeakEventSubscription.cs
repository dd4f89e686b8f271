// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace MvvmCross.Platform.WeakSubscription
{
    /// <summary>
    /// Subscribes to an event of a source without the source keeping the handler's owner alive:
    /// the owner is held weakly, and once it is collected the next event unsubscribes. A handler
    /// that is a static method is held as it is. Dispose unsubscribes.
    /// </summary>
    public sealed class MvxWeakEventSubscription<TEventArgs> : IDisposable
        where TEventArgs : EventArgs
    {
        private readonly WeakReference _source;
        private readonly EventInfo _eventInfo;
        private readonly WeakReference _handlerTarget;
        private readonly MethodInfo _handlerMethod;
        private readonly Delegate _ownHandler;
        private bool _subscribed;

        public MvxWeakEventSubscription(object source, string eventName, Delegate handler)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            _eventInfo = FindEvent(source.GetType(), eventName)
                ?? throw new ArgumentException(source.GetType().FullName + " has no event " + eventName + ".", nameof(eventName));
            _source = new WeakReference(source);
            _handlerTarget = handler.Target == null ? null : new WeakReference(handler.Target);
            _handlerMethod = handler.Method;
            _ownHandler = Delegate.CreateDelegate(_eventInfo.EventHandlerType, this,
                typeof(MvxWeakEventSubscription<TEventArgs>).GetMethod(nameof(OnSourceEvent), BindingFlags.Instance | BindingFlags.NonPublic));
            _eventInfo.AddEventHandler(source, _ownHandler);
            _subscribed = true;
        }

        private static EventInfo FindEvent(Type type, string eventName)
        {
            // An event implemented explicitly is found on the interface that declares it.
            return type.GetEvent(eventName)
                ?? type.GetInterfaces().Select(i => i.GetEvent(eventName)).FirstOrDefault(e => e != null);
        }

        public void Dispose()
        {
            if (!_subscribed)
            {
                return;
            }

            _subscribed = false;
            var source = _source.Target;
            if (source != null)
            {
                _eventInfo.RemoveEventHandler(source, _ownHandler);
            }
        }

        private void OnSourceEvent(object sender, TEventArgs e)
        {
            object target = null;
            if (_handlerTarget != null)
            {
                target = _handlerTarget.Target;
                if (target == null)
                {
                    Dispose();
                    return;
                }
            }

            try
            {
                _handlerMethod.Invoke(target, new object[] { sender, e });
            }
            catch (TargetInvocationException exception) when (exception.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
            }
        }
    }
}
