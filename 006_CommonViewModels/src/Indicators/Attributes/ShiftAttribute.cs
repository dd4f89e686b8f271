using System;

namespace Common.Indicators.Attributes
{
    /// <summary>
    /// Marks the parameter that shifts an indicator's output by a number of bars; callers never pass it, it is always 0.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ShiftAttribute : Attribute
    {
    }
}
