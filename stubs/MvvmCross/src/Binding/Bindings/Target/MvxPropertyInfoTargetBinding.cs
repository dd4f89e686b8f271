// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Reflection;
using MvvmCross.Binding.Attributes;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// Binds a property of the target found by reflection. When the target has an event named
    /// after the property plus "Changed", the binding is two-way by default and reports the
    /// property's value on that event. A property marked <see cref="MvxSetToNullAfterBindingAttribute"/>
    /// is set to null when the binding is disposed.
    /// </summary>
    public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding
    {
        private IDisposable _changedSubscription;

        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo)
            : base(target)
        {
            TargetPropertyInfo = targetPropertyInfo;
            var changedEvent = target == null ? null : MvxEventSubscriber.FindEvent(target.GetType(), targetPropertyInfo.Name + "Changed");
            if (changedEvent != null)
            {
                _changedSubscription = new MvxEventSubscriber(target, changedEvent, OnTargetPropertyChanged);
            }
        }

        public PropertyInfo TargetPropertyInfo { get; }

        public override Type TargetType => TargetPropertyInfo.PropertyType;

        public override MvxBindingMode DefaultMode => _changedSubscription != null ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            if (TargetPropertyInfo.CanWrite)
            {
                TargetPropertyInfo.SetValue(target, value);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _changedSubscription?.Dispose();
                _changedSubscription = null;
                var target = Target;
                if (target != null && TargetPropertyInfo.CanWrite && !TargetType.IsValueType && IsSetToNullAfterBinding(target.GetType()))
                {
                    TargetPropertyInfo.SetValue(target, null);
                }
            }

            base.Dispose(isDisposing);
        }

        private bool IsSetToNullAfterBinding(Type targetType)
        {
            // The attribute may stand on the property itself or on an interface that declares it.
            return TargetPropertyInfo.IsDefined(typeof(MvxSetToNullAfterBindingAttribute), true)
                || targetType.GetInterfaces()
                    .Select(i => i.GetProperty(TargetPropertyInfo.Name))
                    .Any(p => p != null && p.IsDefined(typeof(MvxSetToNullAfterBindingAttribute), true));
        }

        private void OnTargetPropertyChanged()
        {
            var target = Target;
            if (target != null && TargetPropertyInfo.CanRead)
            {
                FireValueChanged(TargetPropertyInfo.GetValue(target));
            }
        }
    }
}
