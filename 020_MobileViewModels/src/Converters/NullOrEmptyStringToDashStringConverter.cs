/*
 * Shows an em dash in place of a missing string; any other string passes through unchanged.
 */
using System;
using System.Globalization;
using Core.Framework.Extension.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class NullOrEmptyStringToDashStringConverter : MvxValueConverter<string, string>
	{
		private NullOrEmptyStringToDashStringConverter()
		{
		}
		
		protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
		{
			// The IsNullOrEmpty extension is the test for a missing value.
			if (!value.IsNullOrEmpty())
				return value;

			return "—";
		}

		public static readonly NullOrEmptyStringToDashStringConverter Instance = new NullOrEmptyStringToDashStringConverter();
	}
}
