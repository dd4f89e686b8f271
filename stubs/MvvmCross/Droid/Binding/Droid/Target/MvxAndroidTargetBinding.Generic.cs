// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding.Droid.Target
{
    /// <summary>
    /// Typed base of Android target bindings: the value goes to SetValueImpl with the live view;
    /// nothing is set once the view is gone.
    /// </summary>
    public abstract class MvxAndroidTargetBinding<TTarget, TValue> : MvxTargetBinding<TTarget, TValue>
        where TTarget : class
    {
        protected MvxAndroidTargetBinding(TTarget target)
            : base(target)
        {
        }

        protected override void SetValue(TValue value)
        {
            var target = Target;
            if (target != null)
            {
                SetValueImpl(target, value);
            }
        }

        protected abstract void SetValueImpl(TTarget target, TValue value);
    }
}
