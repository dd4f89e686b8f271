// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Binding.ExtensionMethods;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// A target binding that makes the value fit TargetType before handing it, with the live
    /// target, to SetValueImpl. Nothing is set once the target is gone.
    /// </summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target)
            : base(target)
        {
        }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null)
            {
                return;
            }

            SetValueImpl(target, ConvertValueToSpecificTypeBeforeSet(value));
        }

        protected virtual object ConvertValueToSpecificTypeBeforeSet(object value)
        {
            return TargetType.MakeSafeValue(value);
        }

        protected abstract void SetValueImpl(object target, object value);
    }
}
