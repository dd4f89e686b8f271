using System;

namespace Common.Indicators.Attributes
{
    /// <summary>
    /// The short name shown for an indicator on the chart.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ShortNameAttribute : Attribute
    {
        public ShortNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
