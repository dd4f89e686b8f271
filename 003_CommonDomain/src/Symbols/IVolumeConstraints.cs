/*
 * Volume bounds in two forms, plain values and quantities, plus the lot size and a check that a
 * volume is valid.
 */
namespace Common.Domain.Symbols
{
    public interface IVolumeConstraints
    {
        decimal Min { get; }
        decimal Step { get; }
        decimal Max { get; }
        decimal MinQuantity { get; }
        decimal StepQuantity { get; }
        decimal MaxQuantity { get; }
        decimal LotSize { get; }

        bool IsVolumeValid(decimal volume);
    }
}
