/*
 * Extends the inflater factory so it can bind the views it creates. It keeps a list that pairs
 * each created binding with an object key, so those bindings can be reached later.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.Bindings;
namespace MvvmCross.Binding.Droid.Binders
{
    public interface IMvxLayoutInflaterHolderFactory
        : IMvxLayoutInflaterFactory
    {
        IList<KeyValuePair<object, IMvxUpdateableBinding>> CreatedBindings { get; }

        View BindCreatedView(View view, Context context, IAttributeSet attrs);
    }
}
