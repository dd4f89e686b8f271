/*
 * Chooses whether a painted shape is filled, outlined, or both filled and outlined.
 */
namespace Mobile.Views.Canvas
{
    public enum FillType
    {
        Fill = 0,
        FillAndStroke = 1,
        Stroke = 2
    }
}
