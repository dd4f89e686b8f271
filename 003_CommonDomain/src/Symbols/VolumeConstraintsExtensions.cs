/*
 * Builds SizeConstraints in two scales: lots use the quantities divided by LotSize, while units
 * use the raw min, max and step.
 */
namespace Common.Domain.Symbols
{
    public static class VolumeConstraintsExtensions
    {
        public static ISizeConstraints ToLotsConstraints(this IVolumeConstraints constraints)
        {
            return new SizeConstraints(constraints.MinQuantity, constraints.MaxQuantity, constraints.StepQuantity);
        }

        public static ISizeConstraints ToUnitsConstraints(this IVolumeConstraints constraints)
        {
            return new SizeConstraints(constraints.Min, constraints.Max, constraints.Step);
        }
    }
}
