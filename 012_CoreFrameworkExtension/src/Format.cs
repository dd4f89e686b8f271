/*
 * Shared format strings for numbers, money, percentages, dates and times. Strings containing a
 * {0...} placeholder are meant for string.Format; the others are bare specifiers for ToString.
 */
namespace Core.Framework.Extension
{
	public static class Format
	{
		/// <summary>
		/// Uses only dashes and an underscore as separators, so the result can form part of a file
		/// name.
		/// </summary>
		public const string FileNameDate = "yyyy-" + "MM-" + "dd_" + "HH-" + "mm";
		public const string Money = "{0:n}";
		public const int SatoshiPrecision = 8;
		public const string MoneyWithCents = "{0:n2}";
		/// <summary>
		/// Example: 3.5 prints as 3.5 and 3 prints as 3, with no trailing zeros and no grouping.
		/// </summary>
		public const string MoneyWithOptionalCents = "{0:0.##}";
		public const string MoneyWithoutCents = "{0:n0}";
		public const string Volume = "{0:n}";
		public const string Quantity = "{0:0.00}";
		public const string Integer = "{0:n0}";
		public const string UsdVolume = "$ {0:n}";
		public const string UsdInteger = "$ {0:n0}";
		public const string UsdString = "$\u00A0{0}";
		public const string Pips = "{0:n1}";
		public const string MarginLevel = "{0:n}%";
		/// <summary>
		/// The verbatim string keeps the backslashes, which escape the colons as TimeSpan custom
		/// formats require.
		/// </summary>
		public const string TimeWithMinutesAndPlaceholder = "{0:" + @"hh\:mm}";
		public const string TimeWithSecondsAndPlaceholder = "{0:" + @"hh\:mm\:ss}";
		public const string DateWithPlaceholder = "{0:dd/MM/yyyy}";
		public const string ShortDateWithPlaceholder = "{0:dd/MM/yy}";
		public const string DateTimeWithMilliseconds = "dd/MM/yyyy HH:mm:ss.fff";
		public const string DateTimeWithSeconds = "dd/MM/yyyy HH:mm:ss";
		public const string DateTimeWithSecondsAndPlaceholder = "{0:dd/MM/yyyy HH:mm:ss}";
		public const string DateTimeWithMinutes = "dd/MM/yyyy HH:mm";
		public const string EntryDateTime = "{0:HH:mm dd.MM.yyyy}";
		public const string LongDate = "MMM dd yyyy";
		public const string DayAndMonth = "dd MMMM";
		public const string DateTimeWithMiddaySign = "MMM dd hh:mm tt";
		/// <summary>
		/// The % specifier multiplies by 100, so 0.1234 shows as 12.34%.
		/// </summary>
		public const string Percentage = "{0:0.00%}";
		public const string Leverage = "1:{0}";
		/// <summary>
		/// Each placeholder has positive, negative and zero sections; for example, 1.2 and -0.5
		/// give "+1.2 (-0.50%)".
		/// </summary>
		public const string DailyChange = "{0:+0.0;-0.0;0.0} ({1:+0.00;-0.00;0.00}%)";
		public const string Roi = "{0:+0.00;-0.00;0.00}%";
		public const string TimeHoursMinutesSeconds = @"hh\:mm\:ss";
		public const string TimeHoursMinutes12HourFormat = @"hh\:mm";
		public const string TimeHoursMinutes24HourFormat = @"HH\:mm";
		public const string ListItem = "• {0}";
		public const string PriceDistance = "#,##0.###";
		public const string WatchlistPriceDistance = "0.0##";
		public const string AngleAndDegree = "{0:N0}°";
	}
}
