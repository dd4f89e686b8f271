// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using Android.Widget;

namespace MvvmCross.Binding.Droid.Target
{
    /// <summary>
    /// An image view's picture, from a drawable resource id; 0 clears it.
    /// </summary>
    public class MvxImageViewDrawableTargetBinding : MvxAndroidTargetBinding
    {
        public MvxImageViewDrawableTargetBinding(ImageView target)
            : base(target)
        {
        }

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            ((ImageView)target).SetImageResource((int)value);
        }
    }
}
