/*
 * A rectangle drawing defined by two corner anchors, with an opacity and a fill flag. The corners
 * wrap the memento's own point mementos, so dragging a corner updates persisted state at once.
 * Opacity and fill write to the memento and raise Updated without SettingsChanged.
 */
using System;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Rectangle
{
    public class Rectangle : MainThreadDrawingBase<RectangleMemento>, IRectangle
    {
        public Rectangle(RectangleMemento memento)
            : base(memento)
        {
            // Built once over the memento's current point objects. If the memento's point
            // properties are replaced later, these wrappers keep the old instances.
            TopLeftPoint = new PointWithMemento(memento.TopLeftPointMemento);
            BottomRightPoint = new PointWithMemento(memento.BottomRightPointMemento);
        }

        public IPoint TopLeftPoint { get; }

        public IPoint BottomRightPoint { get; }

        public int OpacityPercent
        {
            get
            {
                return Memento.OpacityPercent;
            }

            set
            {
                // Inclusive range 0 to 100: 0 and 100 are accepted, while 101 or -1 throws and
                // leaves the stored value unchanged.
                if (value < 0 || value > 100)
                {
                    throw new InvalidOperationException("Invalid opacity percent");
                }

                Memento.OpacityPercent = value;
                RaiseUpdated();
            }
        }

        public bool FillAreaWithColor
        {
            get
            {
                return Memento.FillAreaWithColor;
            }

            set
            {
                Memento.FillAreaWithColor = value;
                RaiseUpdated();
            }
        }

        public override DrawingType DrawingType { get; } = DrawingType.Rectangle;
    }
}
