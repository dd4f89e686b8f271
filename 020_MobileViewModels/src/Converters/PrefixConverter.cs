/*
 * Prepends the binding parameter to a quote's own string form; a null parameter adds nothing, and
 * a null quote leaves only the prefix.
 */
using System;
using System.Globalization;
using Common.Domain.Symbols.Quotes;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class PrefixConverter : MvxValueConverter<Quote?, string>
	{
		protected override string Convert(Quote? value, Type targetType, object parameter, CultureInfo culture)
		{
			return $"{parameter}{value}";
		}

		public static readonly PrefixConverter Instance = new PrefixConverter();
	}
}
