/*
 * Tints an ImageView with a bound Color applied through ImageViewCompat; a null value leaves the
 * current tint unchanged.
 */
using Android.Content.Res;
using Android.Graphics;
using AndroidX.Core.Widget;
using Android.Widget;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ImageTintFromColorBinding : MvxAndroidTargetBinding
    {
        public const string Name = "ImageTintFromColorBinding";


        public ImageTintFromColorBinding(ImageView imageView)
            : base(imageView)
        {
            _imageView = imageView;
        }

        public override Type TargetType => typeof(object);

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
            {
                return;
            }

            var color = (Color)value;
            // ColorStateList.ValueOf builds a list holding the one color for every state, so
            // pressed or disabled states get the same tint.
            ImageViewCompat.SetImageTintList(_imageView, ColorStateList.ValueOf(color));
        }

        private readonly ImageView _imageView;
    }
}
