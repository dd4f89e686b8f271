/*
 * Provides shortcuts that give a BindableSpinnerAdapter item-view creators which build
 * PlainTextSpinnerItemView instances. Each overload chooses how the item text is produced, either
 * from a property expression on a typed item or from a value converter on an untyped item. It then
 * hands the same expression or converter to SetItemViewCreator as well.
 */
using System;
using System.Linq.Expressions;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Spinner;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class BindableSpinnerAdapterExtensions
    {
        public static void SetPlainTextItemView<T>(this BindableSpinnerAdapter adapter,
            Expression<Func<T, object>> textObtainingExpression) where T : class
        {
            // Only the text expression is given; the blurring expression and converter stay null.
            // The expression also goes to SetItemViewCreator as its second argument.
            adapter.SetItemViewCreator<T>((context, inflater, dataContext, parent, layoutId) =>
                PlainTextSpinnerItemView<T>.CreateAndInitialize(context, inflater, dataContext, parent, layoutId, textObtainingExpression, null, null), textObtainingExpression);
        }

        public static void SetPlainTextItemView<T>(this BindableSpinnerAdapter adapter,
            Expression<Func<T, object>> textObtainingExpression, Expression<Func<T, object>> textBlurringExpression) where T : class
        {
            // Same as the overload above, with an extra blurring expression passed to the item
            // view. The adapter still receives only the text expression.
            adapter.SetItemViewCreator<T>((context, inflater, dataContext, parent, layoutId) =>
                PlainTextSpinnerItemView<T>.CreateAndInitialize(context, inflater, dataContext, parent, layoutId, textObtainingExpression, textBlurringExpression, null), textObtainingExpression);
        }

        public static void SetPlainTextItemView(this BindableSpinnerAdapter adapter, IMvxValueConverter valueConverter)
        {
            // Uses an object-typed item view, so the converter alone turns each item into text.
            // The expression slot is null and the converter is passed to the adapter too.
            adapter.SetItemViewCreator((context, inflater, dataContext, parent, layoutId) =>
                PlainTextSpinnerItemView<object>.CreateAndInitialize(context, inflater, dataContext, parent, layoutId, null, null, valueConverter), null, valueConverter);
        }

        public static void SetPlainTextItemView(this BindableSpinnerAdapter adapter,
            IMvxValueConverter dropDownItemValueConverter, IMvxValueConverter selectedItemValueConverter)
        {
            // Passes two creators, one using the drop-down converter and one using the
            // selected-item converter. Only the selected-item converter goes to the adapter as the
            // last argument.
            adapter.SetItemViewCreator(
                (context, inflater, dataContext, parent, layoutId) =>
                    PlainTextSpinnerItemView<object>.CreateAndInitialize(context, inflater, dataContext, parent, layoutId, null, null, dropDownItemValueConverter),
                (context, inflater, dataContext, parent, layoutId) =>
                    PlainTextSpinnerItemView<object>.CreateAndInitialize(context, inflater, dataContext, parent, layoutId, null, null, selectedItemValueConverter),
                selectedItemValueConverter);
        }

        public static void SetPlainTextItemView(this BindableSpinnerAdapter adapter)
        {
            // With no expression and no converter, the item view gets all three optional arguments
            // as null.
            adapter.SetItemViewCreator((context, inflater, dataContext, parent, layoutId) =>
                PlainTextSpinnerItemView<object>.CreateAndInitialize(context, inflater, dataContext, parent, layoutId, null, null, null));
        }
    }
}
