/*
 * Holds a duration split into years, months, days, hours, minutes and seconds, with value equality
 * over all six parts. Its text form lists the non-zero parts from largest to smallest with
 * one-letter units and keeps at most three of them. The text is cached on first use, which is
 * sound because every part is read-only.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.ValueSources.Orders
{
    public class TimeDistance
    {
        private string _toString;

        // 3 - Time distance will be shown as: 3Y 3M 2d
        private const int MaxValuesInToString = 3;

        public TimeDistance(
            int years,
            int months,
            int days,
            int hours,
            int minutes,
            int seconds)
        {
            Years = years;
            Months = months;
            Days = days;
            Hours = hours;
            Minutes = minutes;
            Seconds = seconds;
        }

        public int Days { get; }
        public int Hours { get; }
        public int Minutes { get; }

        public int Months { get; }

        public int Seconds { get; }

        public int Years { get; }

        protected bool Equals(TimeDistance other)
        {
            return Years == other.Years && Months == other.Months && Days == other.Days && Hours == other.Hours &&
                   Minutes == other.Minutes && Seconds == other.Seconds;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The check requires an exact type match rather than an is-check, so a subclass
            // instance never equals a base instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((TimeDistance)obj);
        }

        public override int GetHashCode()
        {
            // Folds each part into the hash by multiplying the running value by 397 and XOR-ing in
            // the next part.
            return ((((Years * 397 ^
                       Months) * 397 ^
                      Days) * 397 ^
                     Hours) * 397 ^
                    Minutes) * 397 ^
                   Seconds;
        }

        public override string ToString()
        {
            // Example: 0 years, 2 months, 0 days, 5 hours, 3 minutes and 9 seconds gives "2M 5h
            // 3m". The zero parts are filtered out before three parts are taken, so 9s is dropped.
            return _toString
                   ?? (_toString = ToStringParts
                       .Where(tuple => tuple.Item2 != 0)
                       .Take(MaxValuesInToString)
                       .Select(tuple => tuple.Item2 + tuple.Item1)
                       .JoinToString(" ")
                   );
        }

        private IEnumerable<(string, int)> ToStringParts
        {
            get
            {
                // The order of these entries sets the display order. "M" means months and "m"
                // means minutes, told apart only by case.
                yield return ("Y", Years);
                yield return ("M", Months);
                yield return ("d", Days);
                yield return ("h", Hours);
                yield return ("m", Minutes);
                yield return ("s", Seconds);
            }
        }
    }
}
