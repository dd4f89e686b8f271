/*
 * One economic calendar event: id, currency, country, volatility, UTC time, name, results, unit,
 * descriptions, type and an all-day flag.
 */
using System;

namespace Common.Domain.EconomicCalendar
{
    public interface IEconomicEventInfo : IEconomicCalendarItemInfo
    {
        string Id { get; }

        string Currency { get; }

		string CountryCode { get; }

		int Volatility { get; }

		DateTime UtcDateTime { get; }

		string Name { get; }

		/// <summary>
		/// The three result figures are nullable, so a missing figure differs from zero.
		/// </summary>
		decimal? ActualResult { get; }

		decimal? ConsensusResult { get; }

		decimal? PreviousResult { get; }

		string Unit { get; }

		string HtmlDescription { get; }

		string Description { get; }

		EconomicEventType Type { get; }

		bool IsAllDay { get; }
    }
}
