using System;

namespace Common.Domain.Symbols.GSL
{
    /// <summary>
    /// From this day and time of the week on, the guaranteed stop loss charge is multiplied by
    /// Multiplier.
    /// </summary>
    public class GSLScheduleTier
    {
        public GSLScheduleTier(DayOfWeek dayOfWeek, TimeSpan time, decimal multiplier)
        {
            DayOfWeek = dayOfWeek;
            Time = time;
            Multiplier = multiplier;
        }

        public DayOfWeek DayOfWeek { get; }

        public TimeSpan Time { get; }

        public decimal Multiplier { get; }
    }
}
