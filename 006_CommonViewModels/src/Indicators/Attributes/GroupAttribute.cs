using System;

namespace Common.Indicators.Attributes
{
    /// <summary>
    /// The group a built-in indicator is listed under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GroupAttribute : Attribute
    {
        public GroupAttribute(IndicatorGroupType group)
        {
            Group = group;
        }

        public IndicatorGroupType Group { get; }
    }
}
