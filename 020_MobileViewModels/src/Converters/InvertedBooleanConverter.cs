/*
 * Negates a boolean for one-way bindings, such as showing something while a flag is false.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class InvertedBooleanConverter : MvxValueConverter<bool, bool>
	{
		/// <summary>
		/// Private, so Instance is the only object.
		/// </summary>
		private InvertedBooleanConverter()
		{
		}

		protected override bool Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			return !value;
		}

		public static readonly InvertedBooleanConverter Instance = new InvertedBooleanConverter();
	}
}
