// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using Android.Content;
using MvvmCross.Binding.Droid.BindingContext;

namespace MvvmCross.Binding.Droid.Views
{
    /// <summary>
    /// The adapter of a text field that offers its items: the app's subclass shows every item,
    /// so this adds no filtering of its own.
    /// </summary>
    public class MvxFilteringAdapter : MvxAdapter
    {
        public MvxFilteringAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }
    }
}
