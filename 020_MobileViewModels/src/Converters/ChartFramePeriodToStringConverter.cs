/*
 * Renders a chart frame period as its short name with every lowercase h upper-cased, for binding
 * to labels; a null period yields an empty string.
 */
using System;
using System.Globalization;
using Common.Domain.ChartFrames;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class ChartFramePeriodToStringConverter : MvxValueConverter<ChartFramePeriod, string>
	{
		/// <summary>
		/// Private, so Instance is the only object of this type.
		/// </summary>
		private ChartFramePeriodToStringConverter()
		{
		}

		protected override string Convert(ChartFramePeriod chartFramePeriod, Type targetType, object parameter, CultureInfo culture)
		{
			if (chartFramePeriod == null)
				return string.Empty;

			return chartFramePeriod.ToShortName().Replace('h', 'H');
		}

		public static readonly ChartFramePeriodToStringConverter Instance = new ChartFramePeriodToStringConverter();
	}
}
