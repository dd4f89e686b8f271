/*
 * Part ordering produced by SortColorParts; CalculatePositionFromColor uses Major for the area's
 * Y, Minor for X and Middle for the scale position.
 */
namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts
{
    public readonly struct SortedColorParts
    {
        public ColorPart Major { get; }
        public ColorPart Middle { get; }
        public ColorPart Minor { get; }

        public SortedColorParts(
            ColorPart major,
            ColorPart middle,
            ColorPart minor)
        {
            Major = major;
            Middle = middle;
            Minor = minor;
        }
    }
}
