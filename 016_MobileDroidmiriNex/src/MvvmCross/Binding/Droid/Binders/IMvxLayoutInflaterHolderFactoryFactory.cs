/*
 * Creates an inflater holder factory for a given source object.
 */
using Android.Views;

namespace MvvmCross.Binding.Droid.Binders
{
    public interface IMvxLayoutInflaterHolderFactoryFactory
    {
        IMvxLayoutInflaterHolderFactory Create(object source);
    }
}
