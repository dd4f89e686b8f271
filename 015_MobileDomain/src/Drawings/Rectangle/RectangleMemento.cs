/*
 * Persisted rectangle state: two corner points, created non-null, a fill opacity that defaults to
 * 80 percent, and a fill flag that is off by default.
 */
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Rectangle
{
    public class RectangleMemento : DrawingMemento
    {
        public PointMemento TopLeftPointMemento { get; set; } = new PointMemento();

        public PointMemento BottomRightPointMemento { get; set; } = new PointMemento();

        public int OpacityPercent { get; set; } = 80;

        public bool FillAreaWithColor { get; set; }

        public override DrawingType Type { get; } = DrawingType.Rectangle;
    }
}
