/*
 * Spinner item view that shows one item of type T as plain text. Callers go through
 * CreateAndInitialize, which constructs the view and then runs Initialize. The bindings tie the
 * content TextView's text to a chosen expression over the item, optionally through a converter.
 * When a blurring expression is given, they also tie the text color to green or red from its bool
 * result.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class PlainTextSpinnerItemView<T> : BaseListItemView<PlainTextSpinnerItemView<T>, T>
        where T : class
    {
        private readonly IMvxValueConverter _converter;
        private readonly Expression<Func<T, object>> _defaultTextObtainingExpression;
        private readonly Expression<Func<T, object>> _textBlurringExpression;
        private readonly Expression<Func<T, object>> _textObtainingExpression;

        /// <summary>
        /// Private so that instances come only from CreateAndInitialize, which initializes them
        /// before returning.
        /// </summary>
        private PlainTextSpinnerItemView(Context context, IMvxLayoutInflaterHolder inflaterHolder, object dataContext, ViewGroup parent, int templateId,
            Expression<Func<T, object>> textObtainingExpression = null,
            Expression<Func<T, object>> textBlurringExpression = null,
            IMvxValueConverter converter = null)
            : base(context, inflaterHolder, dataContext, parent, templateId)
        {
            var valueParam = Expression.Parameter(typeof(T), "obj");
            // Builds the identity lambda obj => obj, so without a text expression the item itself
            // is bound as the text.
            _defaultTextObtainingExpression = Expression.Lambda<Func<T, object>>(valueParam, valueParam);

            _textObtainingExpression = textObtainingExpression ?? _defaultTextObtainingExpression;
            _textBlurringExpression = textBlurringExpression;
            _converter = converter;
        }

        public static PlainTextSpinnerItemView<T> CreateAndInitialize(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId,
            Expression<Func<T, object>> textObtainingExpression = null,
            Expression<Func<T, object>> textBlurringExpression = null,
            IMvxValueConverter converter = null)
        {
            var result = new PlainTextSpinnerItemView<T>(context, layoutInflaterHolder, dataContext, parent, templateId,
                textObtainingExpression, textBlurringExpression, converter);
            // Initialize is called only after the constructor has stored the expressions and the
            // converter.
            result.Initialize();

            return result;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PlainTextSpinnerItemView<T>, T> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The as cast yields null if the template's content is not a TextView.
            var textView = Content as TextView;
            bindingSet.BindText(textView, _textObtainingExpression, _converter);

            if (_textBlurringExpression != null)
            {
                // The bool result is mapped to one of two color resources, green and red, given in
                // that order.
                bindingSet.BindTextColorResourceId(textView, _textBlurringExpression,
                    BoolToResourceConverter.Instance,
                    new BoolToIntConverterValues(Resource.Color.color_green, Resource.Color.color_red));
            }
        }
    }
}
