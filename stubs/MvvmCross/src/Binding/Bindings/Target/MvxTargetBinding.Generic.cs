// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Binding.ExtensionMethods;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// A target binding typed by its target and value: the value reaches SetValue(TValue), made to fit
    /// TValue (a null as its default).
    /// </summary>
    public abstract class MvxTargetBinding<TTarget, TValue> : MvxTargetBinding
        where TTarget : class
    {
        protected MvxTargetBinding(TTarget target)
            : base(target)
        {
        }

        public override Type TargetType => typeof(TValue);

        protected new TTarget Target => (TTarget)base.Target;

        public override void SetValue(object value)
        {
            SetValue((TValue)typeof(TValue).MakeSafeValue(value));
        }

        protected abstract void SetValue(TValue value);

        protected void FireValueChanged(TValue value)
        {
            base.FireValueChanged(value);
        }
    }
}
