/*
 * Exposes a value computed from an object by a getter delegate and invalidates whenever that
 * object raises UpdatedEvent. It listens from construction until Dispose and does not dispose the
 * object itself.
 */
using System;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources
{
    public class RelayValueSource<T, TValue> : ValueSourcePerDependency<TValue>, IUpdatedEventListener
        where T : INotifyUpdatedEvent
    {
        private readonly T _obj;

        private readonly Func<T, TValue> _valueGetter;

        public RelayValueSource(T obj, Func<T, TValue> valueGetter) : base(ThreadKind.UI)
        {
            _obj = obj;
            _valueGetter = valueGetter;

            _obj.UpdatedEvent.AddListener(this, true);
        }

        protected override TValue CalculateValue()
        {
            return _valueGetter(_obj);
        }

        public void OnUpdated()
        {
            Invalidate();
        }

        public override void Dispose()
        {
            // The listener is removed before base disposal.
            _obj.UpdatedEvent.RemoveListener(this);

            base.Dispose();
        }
    }
}
