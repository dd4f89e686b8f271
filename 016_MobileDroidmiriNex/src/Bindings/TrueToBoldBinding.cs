/*
 * Makes a TextView's text bold when true and normal when false; null keeps the current style.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class TrueToBoldBinding : MvxAndroidTargetBinding
    {
        public static readonly string Name = nameof(TrueToBoldBinding);


        public TrueToBoldBinding(object target)
            : base(target)
        {
        }

        public override Type TargetType => typeof(bool);

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
            {
                return;
            }

            // The target must be a TextView and a non-null value a bool, or the casts throw.
            var tv = (TextView)target;
            var boolValue = (bool)value;
            tv.SetTypeface(null, boolValue ? TypefaceStyle.Bold : TypefaceStyle.Normal);
        }
    }
}
