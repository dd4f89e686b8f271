/*
 * Gives a MaterialBindableSpinnerAdapter plain-text item views whose text comes from a value
 * converter. This matches the converter overload for the plain spinner adapter.
 */
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Android.Content;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class MaterialBindableSpinnerAdapterExtensions
    {
        public static void SetPlainTextItemView(this MaterialBindableSpinnerAdapter adapter, IMvxValueConverter valueConverter)
        {
            // The expression argument is null and the converter is passed to both the item view
            // and the adapter.
            adapter.SetItemViewCreator((context, inflater, dataContext, parent, layoutId) =>
                PlainTextSpinnerItemView<object>.CreateAndInitialize(context, inflater, dataContext, parent, layoutId, null, null, valueConverter), null, valueConverter);
        }
    }
}
