/*
 * Sets a TextView's text color from a bound Color; null is ignored and keeps the current color.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class TextViewTextColorBinding : MvxAndroidTargetBinding
    {
        public static readonly string Name = nameof(TextViewTextColorBinding);


        public TextViewTextColorBinding(object target)
            : base(target)
        {
        }

        public override Type TargetType => typeof(Color);

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
            {
                return;
            }

            // The target must be a TextView and a non-null value a Color, or these casts throw.
            var tv = (TextView)target;
            var color = (Color)value;
            tv.SetTextColor(color);
        }
    }
}
