/*
 * Shows a nullable time frame as its chart period's short name, with the same h-to-H replacement
 * as ChartFramePeriodToStringConverter.
 */
using System;
using System.Globalization;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class TimeFrameToStringConverter : MvxValueConverter<TimeFrame?, string>
	{
		private TimeFrameToStringConverter()
		{
		}

		protected override string Convert(TimeFrame? timeFrame, Type targetType, object parameter, CultureInfo culture)
		{
			if (timeFrame == null)
				return string.Empty;

			// FromTimeFrame supplies the period; a null time frame never reaches it.
			return ChartFramePeriod.FromTimeFrame(timeFrame.Value).ToShortName().Replace('h', 'H');
		}

		public static readonly TimeFrameToStringConverter Instance = new TimeFrameToStringConverter();
	}
}
