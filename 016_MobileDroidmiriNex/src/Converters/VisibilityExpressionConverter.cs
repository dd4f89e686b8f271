/*
 * Wraps any predicate over a bound value into a visibility converter. The caller supplies the
 * function at construction, and each Convert runs it on the value and turns the resulting bool
 * into ViewStates through ToViewState.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public class VisibilityExpressionConverter<TSourceProperty> : MvxValueConverter<TSourceProperty, ViewStates>
    {
        private readonly Func<TSourceProperty, bool> _convertExpression;

        public VisibilityExpressionConverter(Func<TSourceProperty, bool> convertExpression)
        {
            _convertExpression = convertExpression;
        }

        protected override ViewStates Convert(TSourceProperty value, Type targetType, object parameter, CultureInfo culture)
        {
            return _convertExpression.Invoke(value).ToViewState();
        }
    }
}
