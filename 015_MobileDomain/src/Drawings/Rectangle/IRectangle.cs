/*
 * Declares a rectangle drawing set by two corner points, an opacity percentage and a fill toggle.
 */
namespace Mobile.Domain.Drawings.Rectangle
{
    public interface IRectangle : IMainThreadDrawing
    {
        IPoint TopLeftPoint { get; }
        IPoint BottomRightPoint { get; }
        int OpacityPercent { get; set; }
        bool FillAreaWithColor { get; set; }
    }
}
