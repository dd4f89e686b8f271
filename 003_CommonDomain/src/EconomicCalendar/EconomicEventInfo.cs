/*
 * Immutable record of one economic calendar event. It holds identity, currency and country,
 * volatility, UTC time, name and unit, the actual, consensus and previous figures, plain and HTML
 * descriptions, event type and an all-day flag, all fixed by the constructor.
 */
using System;
using System.Linq.Expressions;
using Common.Domain.DataModel;

namespace Common.Domain.EconomicCalendar
{
    public class EconomicEventInfo : IEconomicEventInfo
    {
        /// <summary>
        /// Stores each argument unchanged and without validation, so null strings or a DateTime of
        /// any Kind pass straight through to the getters.
        /// </summary>
        public EconomicEventInfo(
            string id,
            string currency,
            string countryCode,
            int volatility,
            DateTime utcDateTime,
            string name,
            string unit,
            decimal? actualResult,
            decimal? consensusResult,
            decimal? previousResult,
            string htmlDescription,
            string description,
            EconomicEventType type,
            bool isAllDay)
        {
            Id = id;
            Currency = currency;
            CountryCode = countryCode;
            Volatility = volatility;
            UtcDateTime = utcDateTime;
            Name = name;
            Unit = unit;
            ActualResult = actualResult;
            ConsensusResult = consensusResult;
            PreviousResult = previousResult;
            HtmlDescription = htmlDescription;
            Description = description;
            Type = type;
            IsAllDay = isAllDay;
        }

        public string Id { get; }
        public string Currency { get; }
        public string CountryCode { get; }
        public int Volatility { get; }
        public DateTime UtcDateTime { get; }
        public string Name { get; }
        public string Unit { get; }
        /// <summary>
        /// The three results are nullable: a missing figure is null rather than zero, so zero stays
        /// a real reported value.
        /// </summary>
        public decimal? ActualResult { get; }
        public decimal? ConsensusResult { get; }
        public decimal? PreviousResult { get; }
        public string HtmlDescription { get; }
        public string Description { get; }
        public EconomicEventType Type { get; }
        public bool IsAllDay { get; }
    }
}
