using System;
using System.ComponentModel;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// The Indicator attribute applied on a class tells dorlaTor that the class has it's implementations of Indicator overrides.
    /// It also defines where the instances of the class can be placed (on the chart or as an overlay on the chart).
    /// </summary>
    public sealed class IndicatorAttribute : Attribute
    {
        /// <summary>
        /// The parameterless constructor chains here, so both forms get the same defaults.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete]
        public IndicatorAttribute(string name)
        {
            Name = name;
            AutoRescale = true;
            AccessRights = AccessRights.FullAccess;
            ScalePrecision = UnspecifiedScalePrecision;
        }

        public IndicatorAttribute()
            : this(null)
        {
        }

        /// <summary>
        /// Sentinel for ScalePrecision meaning no precision was given.
        /// </summary>
        [HideFromIntellisence]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [HideFromApiReference]
        public const int UnspecifiedScalePrecision = int.MaxValue;

        /// <summary>
        /// Null when the parameterless constructor is used.
        /// </summary>
        public string Name { get; private set; }

        public int ScalePrecision { get; set; }

        public bool IsOverlay { get; set; }

        public bool AutoRescale { get; set; }

        public string TimeZone { get; set; }

        public AccessRights AccessRights { get; set; }
    }
}
