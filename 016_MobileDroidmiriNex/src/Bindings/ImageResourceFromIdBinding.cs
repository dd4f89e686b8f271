/*
 * Shows a drawable resource in an ImageView from an integer resource id; a null value is ignored,
 * so the previous image remains.
 */
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ImageResourceFromIdBinding : MvxAndroidTargetBinding
    {       
        public const string Name = "ImageResourceFromIdBinding";


        public ImageResourceFromIdBinding(ImageView imageView)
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

            // Only a boxed int is accepted here; other types make the unboxing cast throw.
            var resourceId = (int)value;
            _imageView.SetImageResource(resourceId);
        }

        private readonly ImageView _imageView;
    }
}
