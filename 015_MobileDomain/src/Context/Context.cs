/*
 * Holds one value of type T, logs its creation and every real change, and raises ValueChanged only
 * when a new value differs from the old one. Subclasses react through OnValueChanged, which runs
 * after the field is updated and before ValueChanged is raised.
 */
namespace Mobile.Domain.Context
{
    using Core.Framework.Extension.Extensions;
    using Core.Framework.Extension.Application.Instrumentation.Log;
    using Core.Framework.Extension.Instrumentation;
    using System;

    public class Context<T> : IContext<T>
    {
        private readonly ILogger _logger;
        private T _value;

        public Context(T value)
        {
            _value = value;
            RuntimeId = RuntimeIdProvider.GenerateId();
            _logger = LoggerFactory.GetClassLogger($"Context<{typeof(T).Name}>#{RuntimeId}");

            _logger.Info($"Create Context with value {value}");
        }

        public long RuntimeId { get; }

        public T Value 
        {
            get => _value;
            set
            {
                // The static object.Equals treats two nulls as equal, so setting null over null
                // raises nothing.
                if (Equals(_value, value))
                {
                    return;
                }

                T oldValue = _value;
                _value = value;
                _logger.Info($"Set value {value}");

                OnValueChanged(oldValue, value);
                ValueChanged.Raise();
            }
        }

        public event Action ValueChanged;

        protected virtual void OnValueChanged(T oldValue, T newValue) { }
    }
}
