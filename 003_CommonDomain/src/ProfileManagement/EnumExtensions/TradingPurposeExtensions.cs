/*
 * Maps each of the seven Enums.TradingPurpose members to display text through a switch; each text
 * is the member name broken into words with only the first capitalised.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.TradingPurpose"/> member.
	/// </summary>
	public static class TradingPurposeExtensions
	{
		public static string ToText(this Enums.TradingPurpose value)
		{
			switch (value)
			{
				case Enums.TradingPurpose.IntradayTrading:
					return "Intraday trading";
				case Enums.TradingPurpose.ShortTermInvestments:
					return "Short term investments";
				case Enums.TradingPurpose.Speculation:
					return "Speculation";
				case Enums.TradingPurpose.HedgingOfExposure:
					return "Hedging of exposure";
				case Enums.TradingPurpose.InvestmentPortfolioDiversification:
					return "Investment portfolio diversification";
				case Enums.TradingPurpose.BuyAndHoldInvestment:
					return "Buy and hold investment";
				case Enums.TradingPurpose.CapitalPreservation:
					return "Capital preservation";
				// A value not listed, such as an integer cast to the enum, throws
				// ArgumentOutOfRangeException, so each new member needs its own case.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
