/*
 * Offers a closed list of chart periods. Each public field wraps one PredefinedTimeFrame value in
 * a TimeFrame created during type initialization, and code outside the class can only pick one of
 * those fields. The wrapped value is internal, so algos in other assemblies see a period only
 * through the field they chose and its ToString text. Adding a period means adding a
 * PredefinedTimeFrame member and a field here that passes it to the private constructor.
 */
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// Bar period of a chart. Instances exist only as the static fields below, one per predefined
    /// period, so two TimeFrame values are equal exactly when they are the same instance; == and
    /// dictionary lookups rely on that.
    /// </summary>
    public sealed class TimeFrame
    {
        /// <summary>
        /// Static initializers run in textual order when the type is first used; none refers to
        /// another, so reordering the fields changes nothing. Each field passes the
        /// PredefinedTimeFrame member with its own name, which keeps ToString equal to the field
        /// name. The base field is Tick, not Tick1, so its text is "Tick".
        /// </summary>
        public static readonly TimeFrame Tick = new TimeFrame(PredefinedTimeFrame.Tick);
        public static readonly TimeFrame Tick2 = new TimeFrame(PredefinedTimeFrame.Tick2);
        public static readonly TimeFrame Tick3 = new TimeFrame(PredefinedTimeFrame.Tick3);
        public static readonly TimeFrame Tick4 = new TimeFrame(PredefinedTimeFrame.Tick4);
        public static readonly TimeFrame Tick5 = new TimeFrame(PredefinedTimeFrame.Tick5);
        public static readonly TimeFrame Tick6 = new TimeFrame(PredefinedTimeFrame.Tick6);
        public static readonly TimeFrame Tick7 = new TimeFrame(PredefinedTimeFrame.Tick7);
        public static readonly TimeFrame Tick8 = new TimeFrame(PredefinedTimeFrame.Tick8);
        public static readonly TimeFrame Tick9 = new TimeFrame(PredefinedTimeFrame.Tick9);
        public static readonly TimeFrame Tick10 = new TimeFrame(PredefinedTimeFrame.Tick10);
        /// <summary>
        /// From ten upward the suffixes step unevenly, 15, 20, 25, 30, 40 and so on up to 1000.
        /// Only these listed values exist, because no other instance can be created.
        /// </summary>
        public static readonly TimeFrame Tick15 = new TimeFrame(PredefinedTimeFrame.Tick15);
        public static readonly TimeFrame Tick20 = new TimeFrame(PredefinedTimeFrame.Tick20);
        public static readonly TimeFrame Tick25 = new TimeFrame(PredefinedTimeFrame.Tick25);
        public static readonly TimeFrame Tick30 = new TimeFrame(PredefinedTimeFrame.Tick30);
        public static readonly TimeFrame Tick40 = new TimeFrame(PredefinedTimeFrame.Tick40);
        public static readonly TimeFrame Tick50 = new TimeFrame(PredefinedTimeFrame.Tick50);
        public static readonly TimeFrame Tick60 = new TimeFrame(PredefinedTimeFrame.Tick60);
        public static readonly TimeFrame Tick80 = new TimeFrame(PredefinedTimeFrame.Tick80);
        public static readonly TimeFrame Tick90 = new TimeFrame(PredefinedTimeFrame.Tick90);
        public static readonly TimeFrame Tick100 = new TimeFrame(PredefinedTimeFrame.Tick100);
        public static readonly TimeFrame Tick150 = new TimeFrame(PredefinedTimeFrame.Tick150);
        public static readonly TimeFrame Tick200 = new TimeFrame(PredefinedTimeFrame.Tick200);
        public static readonly TimeFrame Tick250 = new TimeFrame(PredefinedTimeFrame.Tick250);
        public static readonly TimeFrame Tick300 = new TimeFrame(PredefinedTimeFrame.Tick300);
        public static readonly TimeFrame Tick500 = new TimeFrame(PredefinedTimeFrame.Tick500);
        public static readonly TimeFrame Tick750 = new TimeFrame(PredefinedTimeFrame.Tick750);
        public static readonly TimeFrame Tick1000 = new TimeFrame(PredefinedTimeFrame.Tick1000);
        /// <summary>
        /// The base field here is Minute with no number, and there is no Minute1, so any lookup by
        /// ToString text must use "Minute" for it.
        /// </summary>
        public static readonly TimeFrame Minute = new TimeFrame(PredefinedTimeFrame.Minute);
        public static readonly TimeFrame Minute2 = new TimeFrame(PredefinedTimeFrame.Minute2);
        public static readonly TimeFrame Minute3 = new TimeFrame(PredefinedTimeFrame.Minute3);
        public static readonly TimeFrame Minute4 = new TimeFrame(PredefinedTimeFrame.Minute4);
        public static readonly TimeFrame Minute5 = new TimeFrame(PredefinedTimeFrame.Minute5);
        public static readonly TimeFrame Minute6 = new TimeFrame(PredefinedTimeFrame.Minute6);
        public static readonly TimeFrame Minute7 = new TimeFrame(PredefinedTimeFrame.Minute7);
        public static readonly TimeFrame Minute8 = new TimeFrame(PredefinedTimeFrame.Minute8);
        public static readonly TimeFrame Minute9 = new TimeFrame(PredefinedTimeFrame.Minute9);
        public static readonly TimeFrame Minute10 = new TimeFrame(PredefinedTimeFrame.Minute10);
        public static readonly TimeFrame Minute15 = new TimeFrame(PredefinedTimeFrame.Minute15);
        public static readonly TimeFrame Minute20 = new TimeFrame(PredefinedTimeFrame.Minute20);
        public static readonly TimeFrame Minute30 = new TimeFrame(PredefinedTimeFrame.Minute30);
        public static readonly TimeFrame Minute45 = new TimeFrame(PredefinedTimeFrame.Minute45);
        /// <summary>
        /// As with Minute, the base field is plain Hour. Suffixes jump from 4 to 6, 8 and 12, and a
        /// period missing from this list cannot be requested.
        /// </summary>
        public static readonly TimeFrame Hour = new TimeFrame(PredefinedTimeFrame.Hour);
        public static readonly TimeFrame Hour2 = new TimeFrame(PredefinedTimeFrame.Hour2);
        public static readonly TimeFrame Hour3 = new TimeFrame(PredefinedTimeFrame.Hour3);
        public static readonly TimeFrame Hour4 = new TimeFrame(PredefinedTimeFrame.Hour4);
        public static readonly TimeFrame Hour6 = new TimeFrame(PredefinedTimeFrame.Hour6);
        public static readonly TimeFrame Hour8 = new TimeFrame(PredefinedTimeFrame.Hour8);
        public static readonly TimeFrame Hour12 = new TimeFrame(PredefinedTimeFrame.Hour12);
        /// <summary>
        /// The daily base is Daily while its multiples are Day2 and Day3, so these names do not
        /// share one prefix; Weekly and Monthly stand alone.
        /// </summary>
        public static readonly TimeFrame Daily = new TimeFrame(PredefinedTimeFrame.Daily);
        public static readonly TimeFrame Day2 = new TimeFrame(PredefinedTimeFrame.Day2);
        public static readonly TimeFrame Day3 = new TimeFrame(PredefinedTimeFrame.Day3);
        public static readonly TimeFrame Weekly = new TimeFrame(PredefinedTimeFrame.Weekly);
        public static readonly TimeFrame Monthly = new TimeFrame(PredefinedTimeFrame.Monthly);
        /// <summary>
        /// Renko suffixes run 1 to 10, then 15 to 50 in steps of five, then 100.
        /// </summary>
        public static readonly TimeFrame Renko1 = new TimeFrame(PredefinedTimeFrame.Renko1);
        public static readonly TimeFrame Renko2 = new TimeFrame(PredefinedTimeFrame.Renko2);
        public static readonly TimeFrame Renko3 = new TimeFrame(PredefinedTimeFrame.Renko3);
        public static readonly TimeFrame Renko4 = new TimeFrame(PredefinedTimeFrame.Renko4);
        public static readonly TimeFrame Renko5 = new TimeFrame(PredefinedTimeFrame.Renko5);
        public static readonly TimeFrame Renko6 = new TimeFrame(PredefinedTimeFrame.Renko6);
        public static readonly TimeFrame Renko7 = new TimeFrame(PredefinedTimeFrame.Renko7);
        public static readonly TimeFrame Renko8 = new TimeFrame(PredefinedTimeFrame.Renko8);
        public static readonly TimeFrame Renko9 = new TimeFrame(PredefinedTimeFrame.Renko9);
        public static readonly TimeFrame Renko10 = new TimeFrame(PredefinedTimeFrame.Renko10);
        public static readonly TimeFrame Renko15 = new TimeFrame(PredefinedTimeFrame.Renko15);
        public static readonly TimeFrame Renko20 = new TimeFrame(PredefinedTimeFrame.Renko20);
        public static readonly TimeFrame Renko25 = new TimeFrame(PredefinedTimeFrame.Renko25);
        public static readonly TimeFrame Renko30 = new TimeFrame(PredefinedTimeFrame.Renko30);
        public static readonly TimeFrame Renko35 = new TimeFrame(PredefinedTimeFrame.Renko35);
        public static readonly TimeFrame Renko40 = new TimeFrame(PredefinedTimeFrame.Renko40);
        public static readonly TimeFrame Renko45 = new TimeFrame(PredefinedTimeFrame.Renko45);
        public static readonly TimeFrame Renko50 = new TimeFrame(PredefinedTimeFrame.Renko50);
        public static readonly TimeFrame Renko100 = new TimeFrame(PredefinedTimeFrame.Renko100);
        /// <summary>
        /// Range suffixes run 1 to 5, then 8, 10, 20, 30, 50, 80, 100 and upward to 10000. Range1
        /// carries its number, unlike Tick, Minute and Hour.
        /// </summary>
        public static readonly TimeFrame Range1 = new TimeFrame(PredefinedTimeFrame.Range1);
        public static readonly TimeFrame Range2 = new TimeFrame(PredefinedTimeFrame.Range2);
        public static readonly TimeFrame Range3 = new TimeFrame(PredefinedTimeFrame.Range3);
        public static readonly TimeFrame Range4 = new TimeFrame(PredefinedTimeFrame.Range4);
        public static readonly TimeFrame Range5 = new TimeFrame(PredefinedTimeFrame.Range5);
        public static readonly TimeFrame Range8 = new TimeFrame(PredefinedTimeFrame.Range8);
        public static readonly TimeFrame Range10 = new TimeFrame(PredefinedTimeFrame.Range10);
        public static readonly TimeFrame Range20 = new TimeFrame(PredefinedTimeFrame.Range20);
        public static readonly TimeFrame Range30 = new TimeFrame(PredefinedTimeFrame.Range30);
        public static readonly TimeFrame Range50 = new TimeFrame(PredefinedTimeFrame.Range50);
        public static readonly TimeFrame Range80 = new TimeFrame(PredefinedTimeFrame.Range80);
        public static readonly TimeFrame Range100 = new TimeFrame(PredefinedTimeFrame.Range100);
        public static readonly TimeFrame Range150 = new TimeFrame(PredefinedTimeFrame.Range150);
        public static readonly TimeFrame Range200 = new TimeFrame(PredefinedTimeFrame.Range200);
        public static readonly TimeFrame Range300 = new TimeFrame(PredefinedTimeFrame.Range300);
        public static readonly TimeFrame Range500 = new TimeFrame(PredefinedTimeFrame.Range500);
        public static readonly TimeFrame Range800 = new TimeFrame(PredefinedTimeFrame.Range800);
        public static readonly TimeFrame Range1000 = new TimeFrame(PredefinedTimeFrame.Range1000);
        public static readonly TimeFrame Range2000 = new TimeFrame(PredefinedTimeFrame.Range2000);
        public static readonly TimeFrame Range5000 = new TimeFrame(PredefinedTimeFrame.Range5000);
        public static readonly TimeFrame Range7500 = new TimeFrame(PredefinedTimeFrame.Range7500);
        public static readonly TimeFrame Range10000 = new TimeFrame(PredefinedTimeFrame.Range10000);

        /// <summary>
        /// Stores the enum value and nothing else. The class overrides neither Equals nor
        /// GetHashCode, so two instances wrapping the same value would still compare unequal; never
        /// pass a value that a field above already uses.
        /// </summary>
        private TimeFrame(PredefinedTimeFrame predefinedTimeFrame)
        {
            // A get-only auto-property can be set only here or in an initializer, so each instance
            // is fixed once constructed and can be shared everywhere.
            PredefinedTimeFrame = predefinedTimeFrame;
        }

        /// <summary>
        /// Internal, so algos in other assemblies cannot read the enum value, while code in this
        /// assembly can switch on it. C# allows the property to share its type's name.
        /// </summary>
        internal PredefinedTimeFrame PredefinedTimeFrame { get; }

        /// <summary>
        /// The name of the predefined period, for example "Minute15" or "Renko10".
        /// </summary>
        public override string ToString()
        {
            // Relies on the enum's own name formatting, so renaming a PredefinedTimeFrame member
            // changes this text, and anything that stores or compares it, even if the field name
            // stays the same. For example, Range10000 wraps PredefinedTimeFrame.Range10000 and
            // prints "Range10000". If two enum members ever shared one numeric value,
            // Enum.ToString could return either name.
            return PredefinedTimeFrame.ToString();
        }
    }
}
