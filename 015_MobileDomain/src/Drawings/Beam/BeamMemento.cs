/*
 * Defines the stored state shared by beam-style drawings: two endpoint mementos, which are never
 * null by default, and two display flags.
 */
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Beam
{
    public abstract class BeamMemento : DrawingMemento
    {
        public PointMemento StartPoint { get; set; } = new PointMemento();
        public PointMemento EndPoint { get; set; } = new PointMemento();

        public bool ExtendToInfinity { get; set; }
        public bool ShowAngle { get; set; }
    }
}
