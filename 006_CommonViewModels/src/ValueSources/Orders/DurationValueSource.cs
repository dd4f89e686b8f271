/*
 * Builds a display string for the time left until a fixed moment, and the clock service refreshes
 * it every second. Each calculation reads the user's current time and returns the calculator's
 * formatted distance. It returns the localized NA text instead when there is no current time, when
 * the moment has passed, or when the formatted text is empty.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Time;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.ValueSources.Orders
{
    public class DurationValueSource : ValueSourcePerDependency<string>
    {
        private readonly IActiveStateClockService _clockService;
        private readonly ITimeDistanceCalculator _timeDistanceCalculator;
        private readonly IUserTimeService _userTimeService;
        private readonly DateTime _value;

        public DurationValueSource(
            DateTime value,
            IUserTimeService userTimeService,
            ITimeDistanceCalculator timeDistanceCalculator,
            IActiveStateClockService clockService)
        {
            _value = value;
            _userTimeService = userTimeService;
            _timeDistanceCalculator = timeDistanceCalculator;
            _clockService = clockService;
            // The time left changes every second.
            _clockService.SecondPassed += Invalidate;
        }

        public override void Dispose()
        {
            _clockService.SecondPassed -= Invalidate;
            base.Dispose();
        }

        protected override string CalculateValue()
        {
            DateTime? now = _userTimeService.UserNow;

            if (now == null)
            {
                return MobileStrings.NA;
            }

            DateTime value = now.Value;

            // This check means the calculator never receives an end earlier than its start. Equal
            // times still reach the calculator.
            if (value > _value)
            {
                return MobileStrings.NA;
            }

            // If the calculator returns null, the null-conditional gives a null string, which
            // falls through to NA.
            string distance = _timeDistanceCalculator.Calculate(value, _value)?.ToString();

            if (!distance.IsNullOrEmpty())
            {
                return distance;
            }

            return MobileStrings.NA;
        }
    }
}
