using System;
using Android.Views;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// One-way visibility of a view: takes the ViewStates a visibility converter gives, or a bool
    /// (true is Visible, false is Gone); a null value hides the view.
    /// </summary>
    public class ViewVisibilityBinding : MvxAndroidTargetBinding
    {
        public const string Name = "ViewVisibilityBinding";

        public ViewVisibilityBinding(View view)
            : base(view)
        {
        }

        /// <summary>
        /// Object, so a bool reaches SetValueImpl as it is instead of being made into a ViewStates.
        /// </summary>
        public override Type TargetType => typeof(object);

        protected override void SetValueImpl(object target, object value)
        {
            var view = (View)target;
            view.Visibility = value switch
            {
                ViewStates viewState => viewState,
                bool isVisible => isVisible ? ViewStates.Visible : ViewStates.Gone,
                _ => ViewStates.Gone
            };
        }
    }
}
