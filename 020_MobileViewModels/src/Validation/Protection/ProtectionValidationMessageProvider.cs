/*
 * Chooses the error text for stop-loss and take-profit validation. Each public method checks one
 * build configuration flag. When the flag is set, the message states a numeric limit or a minimum
 * distance. Otherwise the method falls back to a fixed localized message chosen by trade side and
 * by whether the order is a market order. The stop-loss and take-profit pips validators delegate
 * to this class, so they don't depend on the build configuration.
 */
using Common.Domain;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Validation.Protection
{
	[Export(InstanceKind.Single, typeof(IProtectionValidationMessageProvider))]
	public class ProtectionValidationMessageProvider : IProtectionValidationMessageProvider
	{
		private readonly IBuildConfiguration _buildConfiguration;

		public ProtectionValidationMessageProvider(IBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
		}

		/// <summary>
		/// Only the Elronex broker build gets numeric limit messages. Other builds get a direction
		/// message based on side and order type.
		/// </summary>
		public string GetStopLossMaximumValueErrorMessage(TradeSide tradeSide, bool isMarket)
		{
			if (!_buildConfiguration.IsElronexBroker)
			{
				return GetStopLossErrorMessage(tradeSide, isMarket);
			}

			// The limit is the literal -0.1 formatted into the localized template; it is not read
			// from configuration.
			return string.Format(MobileStrings.TheMaximumValueIs_0, -0.1m);
		}

		public string GetMinimumDistanceForStopLossErrorMessage(decimal? minDistance, TradeSide tradeSide, bool isMarket)
		{
			if (!_buildConfiguration.IsElronexBroker)
			{
				return GetStopLossErrorMessage(tradeSide, isMarket);
			}

			// string.Format turns a null minDistance into an empty string in the message.
			return string.Format(MobileStrings.StopLossProtectionView_TheMinimumDistanceForStopLossIs_0, minDistance);
		}

		public string GetTakeProfitMinimumValueErrorMessage(TradeSide tradeSide, bool isMarket)
		{
			if (!_buildConfiguration.IsElronexBroker)
			{
				return GetTakeProfitErrorMessage(tradeSide, isMarket);
			}

			return string.Format(MobileStrings.TheMinimumValueIs_0, 0.1m);
		}

		public string GetMinimumDistanceForTakeProfitErrorMessage(decimal? minDistance, TradeSide tradeSide, bool isMarket)
		{
			if (!_buildConfiguration.IsElronexBroker)
			{
				return GetTakeProfitErrorMessage(tradeSide, isMarket);
			}

			return string.Format(MobileStrings.StopLossProtectionView_TheMinimumDistanceForTakeProfitIs_0, minDistance);
		}

		/// <summary>
		/// On the buy side, a market order compares against the bid and a pending order against its
		/// entry price. The sell side uses the ask or the entry price in the opposite direction.
		/// </summary>
		private static string GetStopLossErrorMessage(TradeSide tradeSide, bool isMarket)
		{
			if (tradeSide == TradeSide.Buy)
			{
				return isMarket ? MobileStrings.StopLossLevelShouldBeLowerThanBid : MobileStrings.StopLossLevelShouldBeLowerThanEntryPrice;
			}

			return isMarket ? MobileStrings.StopLossLevelShouldBeGreaterThanAsk : MobileStrings.StopLossLevelShouldBeGreaterThanEntryPrice;
		}

		/// <summary>
		/// This mirrors the stop-loss rule: a buy take profit is told to be above the ask or entry
		/// price, and a sell take profit below the bid or entry price.
		/// </summary>
		private static string GetTakeProfitErrorMessage(TradeSide tradeSide, bool isMarket)
		{
			if (tradeSide == TradeSide.Buy)
			{
				return isMarket ? MobileStrings.TakeProfitLevelShouldBeGreaterThanAsk : MobileStrings.TakeProfitLevelShouldBeGreaterThanEntryPrice;
			}

			return isMarket ? MobileStrings.TakeProfitLevelShouldBeLowerThanBid : MobileStrings.TakeProfitLevelShouldBeLowerThanEntryPrice;
		}
	}
}
