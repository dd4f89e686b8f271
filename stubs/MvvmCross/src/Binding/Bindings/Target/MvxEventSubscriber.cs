// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Linq.Expressions;
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// Subscribes a parameterless callback to an event of any delegate type; Dispose removes it.
    /// </summary>
    internal sealed class MvxEventSubscriber : IDisposable
    {
        private readonly object _source;
        private readonly EventInfo _eventInfo;
        private Delegate _handler;

        public MvxEventSubscriber(object source, EventInfo eventInfo, Action onEvent)
        {
            _source = source;
            _eventInfo = eventInfo;
            var invoke = eventInfo.EventHandlerType.GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Invoke(Expression.Constant(onEvent));
            if (invoke.ReturnType != typeof(void))
            {
                body = Expression.Block(body, Expression.Default(invoke.ReturnType));
            }

            _handler = Expression.Lambda(eventInfo.EventHandlerType, body, parameters).Compile();
            eventInfo.AddEventHandler(source, _handler);
        }

        public static EventInfo FindEvent(Type type, string name)
        {
            return type.GetEvent(name, BindingFlags.Public | BindingFlags.Instance)
                ?? type.GetInterfaces().Select(i => i.GetEvent(name)).FirstOrDefault(e => e != null);
        }

        public void Dispose()
        {
            if (_handler != null)
            {
                _eventInfo.RemoveEventHandler(_source, _handler);
                _handler = null;
            }
        }
    }
}
