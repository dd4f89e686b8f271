/*
 * Adapts a delegate into a one-way converter so a binding can transform a value with inline code.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class ExpressionConverter<TSourceProperty, TOutput> : MvxValueConverter<TSourceProperty, TOutput>
	{
		private readonly Func<TSourceProperty, TOutput> _convertExpression;

		public ExpressionConverter(Func<TSourceProperty, TOutput> convertExpression)
		{
			_convertExpression = convertExpression;
		}

		protected override TOutput Convert(TSourceProperty value, Type targetType, object parameter, CultureInfo culture)
		{
			// The binding parameter and culture are not passed to the delegate, and a null
			// delegate fails here.
			return _convertExpression(value);
		}

		protected override TSourceProperty ConvertBack(TOutput value, Type targetType, object parameter, CultureInfo culture)
		{
			// Any reverse conversion throws, so use this only in one-way bindings.
			throw new NotSupportedException("ExpressionConverter does not support two-way binding");
		}
	}
}
