/*
 * A horizontal-line drawing whose only own value, a nullable price, is read from and written to
 * its memento. It reports its type as HorizontalLine.
 */
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.HorizontalLine
{
    public class HorizontalLine : MainThreadDrawingBase<HorizontalLineMemento>, IHorizontalLine
    {
        public HorizontalLine(HorizontalLineMemento memento)
            : base(memento)
        {
        }

        public double? Price
        {
            get
            {
                return Memento.Price;
            }

            // No equality check is made, so every assignment raises Updated, even one with the
            // same price. SettingsChanged is not raised here.
            set
            {
                Memento.Price = value;
                RaiseUpdated();
            }
        }

        public override DrawingType DrawingType
        {
            get
            {
                return DrawingType.HorizontalLine;
            }
        }
    }
}
