using System;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// Use to set up specific level for indicator output
    /// </summary>
    public sealed class LevelsAttribute : Attribute
    {
        /// <summary>
        /// With no arguments, Levels is an empty array, not null.
        /// </summary>
        public LevelsAttribute(params double[] levels)
        {
            Levels = levels;
        }

        /// <summary>
        /// Level values to be displayed on indicator chart
        /// </summary>
        public double[] Levels { get; set; }
    }
}
