// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding.Droid.Target
{
    /// <summary>
    /// Base of the app's Android target bindings: the value, made to fit TargetType, goes to
    /// SetValueImpl with the live view.
    /// </summary>
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target)
            : base(target)
        {
        }
    }
}
