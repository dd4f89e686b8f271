/*
 * Shows an image decoded from a byte array in an ImageView, falling back to the platform
 * transparent color resource when the value is null or not a byte array.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ImageViewFromByteArrayBinding : MvxAndroidTargetBinding
    {
        public const string Name = "ImageViewFromByteArrayBinding";


        public ImageViewFromByteArrayBinding(ImageView imageView)
            : base(imageView)
        {
            _imageView = imageView;
        }

        public override Type TargetType => typeof(byte[]);

        protected override void SetValueImpl(object target, object value)
        {
            if (!(value is byte[] array))
            {
                _imageView.SetImageResource(Android.Resource.Color.Transparent);
            }
            else
            {
                var options = new BitmapFactory.Options();
                // DecodeByteArray decodes the whole array from offset 0 with default options and
                // returns null if the data cannot be decoded.
                using (var bitmap = BitmapFactory.DecodeByteArray(array, 0, array.Length, options))
                {
                    _imageView.SetImageBitmap(bitmap);
                }
            }
        }

        private readonly ImageView _imageView;
    }
}
