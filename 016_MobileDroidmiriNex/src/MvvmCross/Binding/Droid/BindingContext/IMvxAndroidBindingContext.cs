/*
 * Android binding context that holds a layout inflater holder. It inflates layout resources into a
 * ViewGroup with bindings applied, and one overload also lets the caller choose whether to attach
 * the result to the parent.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Core;

namespace MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxAndroidBindingContext : IMvxBindingContext, IMvxDataConsumer
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        View BindingInflate(int resourceId, ViewGroup viewGroup);

        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToParent);
    }
}
