using System;

namespace Core.Framework.Extension.CodeQuality
{
    /// <summary>
    /// Carries no data; it exempts a type from the code measurements' quantitative type
    /// complexity warning.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class MeasurementsExemptionQuantitativeTypeComplexityWarningAttribute : Attribute
    {
    }
}
