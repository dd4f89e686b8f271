/*
 * Sets a view's background from an integer resource id pushed by the binding; a null value is
 * ignored and leaves the current background in place.
 */
using Android.Views;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class BackgroundResourceIdBinding : MvxAndroidTargetBinding
    {
        public const string Name = "BackgroundResourceIdBinding";


        public BackgroundResourceIdBinding(View view)
            : base(view)
        {
            _view = view;
        }

        public override Type TargetType => typeof(object);

        protected override void SetValueImpl(object target, object value)
        {
            if (value is null)
            {
                return;
            }

            // The value must be a boxed int; any other type makes this unboxing cast throw.
            var resourceId = (int)value;
            _view.SetBackgroundResource(resourceId);
        }

        private readonly View _view;
    }
}
