/*
 * Shared numeric limits and layout constants for the mobile view models.
 */
namespace Mobile.ViewModels
{
	public static class MobileConstants
	{
		/// <summary>
		/// The take-profit bound is positive and the stop-loss bound negative.
		/// </summary>
		public static readonly decimal MaximumPipsForTakeProfit = 500000m;
		public static readonly decimal MinimumPipsForStopLoss = -500000m;
		public const int FeaturedBrokersColumnCount = 2;
		public const int PaddingTopOffsetInErrorText = 2;
	}
}
