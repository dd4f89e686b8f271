/*
 * Exposes a LayoutInflater for creating views.
 */
using Android.Views;

namespace MvvmCross.Binding.Droid.Views
{

    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }
}
