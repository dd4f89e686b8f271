/*
 * Exposes a stored channel memento as an editable drawing. Its two endpoints are wrapped around
 * the memento's own point objects, so point edits land in the memento directly. The flag and
 * distance setters compare against the stored value and return early when it is unchanged. Only
 * the two flag setters call RaiseUpdated after writing.
 */
using Mobile.Domain.Drawings.Beam;

namespace Mobile.Domain.Drawings.EquidistantChannel
{
    public class EquidistantPriceChannel : MainThreadDrawingBase<EquidistantPriceChannelMemento>, IEquidistantPriceChannel, IDrawingWithExtendToInfinityOption, IDrawingWithShowAngleOption
    {
        public EquidistantPriceChannel(EquidistantPriceChannelMemento memento) : base(memento)
        {
            // Wraps the memento's existing point instance rather than a copy, so both objects
            // share one point state.
            StartPoint = new PointWithMemento(Memento.StartPoint);
            EndPoint = new PointWithMemento(Memento.EndPoint);
        }

        public override DrawingType DrawingType => DrawingType.EquidistantPriceChannel;
        public IPoint StartPoint { get; }
        public IPoint EndPoint { get; }

        public double Distance
        {
            get => Memento.Distance;
            set
            {
                if (Memento.Distance == value)
                {
                    return;
                }

                Memento.Distance = value;
            }
        }

        public bool ExtendToInfinity
        {
            get => Memento.ExtendToInfinity;
            set
            {
                if (Memento.ExtendToInfinity == value)
                {
                    return;
                }

                Memento.ExtendToInfinity = value;
                // Reached only when the value actually changed, so repeated equal assignments send
                // no update.
                RaiseUpdated();
            }
        }

        public bool ShowAngle
        {
            get => Memento.ShowAngle;
            set
            {
                if (Memento.ShowAngle == value)
                {
                    return;
                }

                Memento.ShowAngle = value;
                RaiseUpdated();
            }
        }
    }
}
