/*
 * Holds shared constants for pending-order expiry, protection pips, precision limits and display
 * strings. The const members are copied into calling assemblies when they are compiled, while the
 * static readonly decimals are read at run time.
 */
namespace Common.Domain
{
	/// <summary>
	///		Базовые константы приложения.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Both expiration values are in minutes.
		/// </summary>
		public const int PendingOrderExpirationTimeDifferenceMinutes = 12;
		public const int PendingOrderExpirationMinTimeDifferenceMinutes = 1;

		/// <summary>
		/// The take-profit minimum is positive and the stop-loss maximum below is its mirror, 0.1
		/// versus -0.1.
		/// </summary>
		public static readonly decimal MinimumPipsForTakeProfit = 0.1m;

		public static readonly decimal MaximumPipsForStopLoss = -0.1m;

		public static readonly decimal MinimumPipsForMarketRange = 0m;
		public const int ProtectionViewModelPipsValidatorMinValue = 0;

		public static readonly decimal TakeProfitDefaultPips = 15;
		public const int DefaultMaxDigitsAfterDot = 2;

		public static readonly decimal DefaultSlippageInPips = 5;

		public const int MaxDigitsAfterDotConstraint = 27;
		public const int MaxPipsPrecision = 6;
		public const int MaxFavoriteChartFramePeriods = 20;
		/// <summary>
		/// The lower and upper bounds are exact opposites, so the supported range is symmetric
		/// around zero.
		/// </summary>
		public const long MinSupportedNumericValue = -92_233_720_368L;
		public const long MaxSupportedNumericValue = +92_233_720_368L;
		private const int MaxProtoMoneyCapacity = 100;
		private const int MaxPossibleLotSizeCapacity = 1_000_000;
		public const int OffsetForDefaultValuePips = 10;
		public const int TradingAccountMaximumAccountNameLength = 200;

		public const string NonBreakingSpace = "\u00A0";

		public const string Dash = "-";

		public const string Ellipsis = "...";
	}
}
