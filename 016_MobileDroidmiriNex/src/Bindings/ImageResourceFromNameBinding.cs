/*
 * Shows a drawable in an ImageView by looking up its resource name at runtime. A string value is
 * matched by reflection against the public static fields of Resource.Drawable and that field's int
 * id is shown; null clears the image to a shared transparent drawable.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using System;
using System.Reflection;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ImageResourceFromNameBinding : MvxAndroidTargetBinding
    {
        public const string Name = "ImageResourceFromNameBinding";


        public ImageResourceFromNameBinding(ImageView imageView)
            : base(imageView)
        {
            _imageView = imageView;
        }
        /// <summary>
        /// One transparent ColorDrawable is shared by all instances of this binding.
        /// </summary>
        private static readonly Drawable _transparentDrawable = new ColorDrawable(Color.Transparent);

        public override Type TargetType => typeof(object);

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
            {
                _imageView.SetImageDrawable(_transparentDrawable);
            }
            else
            {
                var fieldInfo = GetFieldInfo(value);
                if (fieldInfo == null)
                {
                    // A name with no matching field on Resource.Drawable throws an
                    // ArgumentException rather than leaving the old image.
                    throw new ArgumentException("Cannot find " + value);
                }                                    
                
                var resourceId = (int)fieldInfo.GetValue(null);
                _imageView.SetImageResource(resourceId);
            }
        }

        private static FieldInfo GetFieldInfo(object value)
        {
            var resourceName = (string)value;

            return typeof(Resource.Drawable).GetField(resourceName);
        }

        private readonly ImageView _imageView;
    }
}
