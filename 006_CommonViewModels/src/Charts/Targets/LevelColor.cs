/*
 * Color roles for chart levels: two accents, pivot, and one named color.
 */
namespace Common.ViewModels.Charts.Targets
{
    public enum LevelColor
    {
        PositiveAccent,
        NegativeAccent,
        Pivot,
        Khaki,
    }
}
