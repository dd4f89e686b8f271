using System;

namespace Core.Framework.Extension.CodeQuality
{
    /// <summary>
    /// Carries no data; it marks a type as accepted at object complexity type 1, level 2 by the
    /// code measurements.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class MeasurementsObjectComplexityType1Level2Attribute : Attribute
    {
    }
}
